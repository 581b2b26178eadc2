/*
 * Skill extension that lowers its own skill's cost by 2 while that skill is the last card in the
 * allied hand and sets the change back to 0 otherwise; it is checked again every tick.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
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

public class S_TW_Blue_0 : Skill_Extended
{
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (BattleSystem.instance != null)
		{
			// The Count check keeps the index from becoming -1 on an empty hand; outside a battle
			// APChange keeps its last value.
			if (BattleSystem.instance.AllyTeam.Skills.Count != 0 && BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1] == MySkill)
			{
				APChange = -2;
				return;
			}
			APChange = 0;
		}
	}
}
