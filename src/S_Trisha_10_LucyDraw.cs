/*
 * On use, runs P_Trisha.TrishaPassive for the first living ally whose key is Character_Trisha,
 * then queues two draws, each taking the highest-AP skill from the deck.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using GameDataEditor;
using GameDataEditor.Auxiliary;
using DarkTonic.MasterAudio;
using I2.Loc;
using TMPro;
using TileTypes;
using Coffee.UIEffects;
using SRF;
using Doozy.Engine.UI;
using Doozy.Engine;
using DG.Tweening;
using Spine.Unity;
using Cinemachine;
using BBOnlineSDK;
using MagicaCloth;
using Spine;

public class S_Trisha_10_LucyDraw : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		foreach (BattleChar battleChar in BattleSystem.instance.AllyTeam.AliveChars)
		{
			if (battleChar.Info.KeyData == GDEItemKeys.Character_Trisha)
			{
				P_Trisha.TrishaPassive(battleChar);
				break;
			}
		}
		BattleSystem.DelayInput(this.DrawEffect());
	}

	public IEnumerator DrawEffect()
	{
		for (int i = 0; i < 2; i++)
		{
			List<Skill> Skills = new List<Skill>();
			Skills.AddRange(BChar.MyTeam.Skills_Deck);
			// Sorted in descending _AP order on each pass, so the second draw picks from the deck
			// as it stands after the first; an empty deck skips that draw, and the order of tied
			// skills is not guaranteed by List.Sort.
			if (Skills.Count != 0)
			{
				Skills.Sort((Skill x1, Skill x2) => x2._AP.CompareTo(x1._AP));
				yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.AllyTeam._ForceDraw(Skills[0], null));
			}
		}
		yield break;
	}
}
