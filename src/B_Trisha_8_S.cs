/*
 * Buff that, while active, keeps a Trisha_8_Ex extension on the allied hand with the bearer as its
 * User, and puts 40 percent of the bearer's attack into its description.
 */
using UnityEngine;
using System;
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

public class B_Trisha_8_S : Buff
{
	public override string DescExtended()
	{
		// &a becomes 40 percent of current attack, truncated, e.g. atk 53 gives 21.2, shown as 21.
		return base.DescExtended().Replace("&a", ((int)(BChar.GetStat.atk * 0.4f)).ToString());
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam != null)
		{
			// Both branches break, so only the first skill in hand is examined: if it already
			// carries the extension nothing happens, otherwise a new one is attached to it. An
			// empty hand skips the loop.
			for (int num = 0; num < BattleSystem.instance.AllyTeam.Skills.Count; num++)
			{
				if (BattleSystem.instance.AllyTeam.Skills[num].ExtendedFind("Trisha_8_Ex", false) != null)
				{
					break;
				}
				if (BattleSystem.instance.AllyTeam.Skills[num].ExtendedFind("Trisha_8_Ex", false) == null)
				{
					Trisha_8_Ex trisha_8_Ex = Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Trisha_8_Ex) as Trisha_8_Ex;
					trisha_8_Ex.User = BChar;
					BattleSystem.instance.AllyTeam.Skills[num].ExtendedAdd(trisha_8_Ex);
					break;
				}
			}
		}
	}
}
