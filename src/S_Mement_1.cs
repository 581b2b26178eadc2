/*
 * Per-hit effect: if the hit target died, the user gains B_Mement_1_0_S at once. Otherwise it
 * offers a choice between temporary Mement_1_0 and Mement_1_1 skills. Del then puts B_Priest_3_T_0
 * on the hit target for the first, or B_Mement_1_0_S on the user for the second.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_1 : Skill_Extended
{
	public override void AttackEffectSingle(BattleChar hit,SkillParticle SP,int DMG , int Heal)
	{
		if (hit.IsDead) 
		{
			BChar.BuffAdd (GDEItemKeys.Buff_B_Mement_1_0_S, BChar);
			return;
		}
		List<Skill> TempS = new List<Skill> ();
		TempS.Add (Skill.TempSkill (GDEItemKeys.Skill_S_Mement_1_0, BChar, BChar.MyTeam));
		TempS.Add (Skill.TempSkill (GDEItemKeys.Skill_S_Mement_1_1, BChar, BChar.MyTeam));
		foreach (Skill S in TempS) 
		{
			// DelObj carries the hit character through to Del, which only receives the chosen
			// button.
			S.DelObj = hit;
		}


		BattleSystem.DelayInput (BattleSystem.I_OtherSkillSelect (TempS, Del, "", false, false));
	}
	void Del(SkillButton Mybutton)
	{
		if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Mement_1_0) 
		{
			// The null check skips the target buff when no character was stored.
			if (Mybutton.Myskill.DelObj != null) 
			{
				(Mybutton.Myskill.DelObj as BattleChar).BuffAdd (GDEItemKeys.Buff_B_Priest_3_T_0, BChar);
			}
		}
		else if (Mybutton.Myskill.MySkill.KeyID == GDEItemKeys.Skill_S_Mement_1_1) 
		{
			BChar.BuffAdd (GDEItemKeys.Buff_B_Mement_1_0_S, BChar);
		}
	}
}
