/*
 * Character passive. At battle start it gives its character a B_Mement_P_0 buff and replaces the
 * first team basic-skill slot that character owns with a temporary Mement_P skill. After that,
 * whenever a team skill used from hand spent at least one AP and has no Mement_Ex_0 extension, it
 * refills the character's basic skill.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class P_Mement : Passive_Char,IP_SkillUseHand_Team,IP_BattleStart_Ones
{
	public void BattleStart(BattleSystem Ins)
	{
		BChar.BuffAdd (GDEItemKeys.Buff_B_Mement_P_0, BChar);

		for (int i = 0; i < BChar.MyTeam.Skills_Basic.Length; i++) 
		{
			if (BChar.MyTeam.Skills_Basic [i] != null && BChar.MyTeam.Skills_Basic [i].Master == BChar) 
			{
				BChar.MyTeam.Skills_Basic [i] = Skill.TempSkill (GDEItemKeys.Skill_S_Mement_P, BChar, BChar.MyTeam);
				break;
			}
		}
	}
	public void SKillUseHand_Team(Skill skill)
	{
		if (skill.UsedApNum >= 1 && skill.ExtendedFind ("Mement_Ex_0", true) == null) 
		{
			BChar.MyTeam.BasicSkillRefill (BChar, BChar.BattleBasicskillRefill);
		}
	}
}
