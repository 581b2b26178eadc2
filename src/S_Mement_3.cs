/*
 * When used by a battle ally whose basic skill is not InActive, gathers every non-disposable
 * public-category skill with base or percent damage of at least 1. It offers three of them as
 * cloned temporary skills, each marked isExcept with APChange lowered by 2, and Del adds the
 * chosen one to the ally team.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_3 : Skill_Extended
{
	public override void SkillUseSingle (Skill SkillD, List<BattleChar> Targets)
	{
		if (BChar as BattleAlly && !(BChar as BattleAlly).MyBasicSkill.InActive) 
		{
			List<Skill> TempSkills = new List<Skill> ();
			List<GDESkillData> Temp = new List<GDESkillData> ();
			foreach (GDESkillData G in PlayData.ALLSKILLLIST) {
				if (G.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_PublicSkill && G.Disposable == false) {
					if (G.Effect_Target.DMG_Base >= 1 || G.Effect_Target.DMG_Per >= 1) {
						Temp.Add (G);
					}
				}
			}
			// Each pick is removed from the pool so the three offers are distinct, which requires
			// at least three qualifying skills.
			for (int i = 0; i < 3 ; i++) 
			{
				GDESkillData D = Temp.Random ();
				Temp.Remove (D);
				TempSkills.Add (Skill.TempSkill (D.Key, BChar, BattleSystem.instance.AllyTeam).CloneSkill(false, null));
				TempSkills [i].isExcept = true;
				TempSkills [i].APChange -= 2;
			}
			// The offer is queued on EffectDelays rather than shown immediately.
			BattleSystem.instance.EffectDelays.Enqueue (BattleSystem.I_OtherSkillSelect (TempSkills, Del, ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
		}
	}
	public void Del(SkillButton Mybutton)
	{
		BattleSystem.instance.AllyTeam.Add (Mybutton.Myskill, true);
	}
}
