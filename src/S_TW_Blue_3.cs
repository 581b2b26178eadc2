/*
 * On use, offers up to the top three deck skills for selection and attaches a new TW_Blue_3_Ex
 * extension, through ExtendedAdd_Battle, to the one chosen.
 */
using UnityEngine;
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

public class S_TW_Blue_3 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> list = new List<Skill>();
		int num = 0;
		for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
		{
			// Stops after three; a deck of two offers two, and an empty deck still passes an empty
			// list to the selection window.
			if (num >= 3)
			{
				break;
			}
			list.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
			num++;
		}
		BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.TW_Blue_0, false, true, true));
	}

	private void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_TW_Blue_3_Ex));
	}
}
