/*
 * When used, offers a selection from the ally deck that leaves out skills whose master is Lucy and
 * skills marked Rare. Del2 then builds two fresh temporary skills from the chosen skill's key and
 * adds both to its master's team.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Lucy_18 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		List<Skill> Skills = new List<Skill> ();
		List<Skill> Temps = new List<Skill> ();
		Temps.AddRange (BattleSystem.instance.AllyTeam.Skills_Deck);
		for (int i = 0; i < Temps.Count; i++) 
		{
			if (Temps [i].Master.IsLucy || Temps [i].MySkill.Rare) 
			{
				Temps.RemoveAt (i);
				// Stepping i back after RemoveAt re-checks the element that shifted into this
				// index, so two excluded skills in a row are both removed.
				i--;
			}
		}
		BattleSystem.instance.EffectDelays.Enqueue (BattleSystem.I_OtherSkillSelect (Temps, Del2, ScriptLocalization.System_SkillSelect.DrawSkill, false));
	}
	public void Del2(SkillButton Mybutton)
	{
		Skill TempA = Skill.TempSkill (Mybutton.Myskill.MySkill.KeyID, Mybutton.Myskill.Master, Mybutton.Myskill.MyTeam);
		Skill TempA1 = Skill.TempSkill (Mybutton.Myskill.MySkill.KeyID, Mybutton.Myskill.Master, Mybutton.Myskill.MyTeam);
		Mybutton.Myskill.Master.MyTeam.Add (TempA, true);
		Mybutton.Myskill.Master.MyTeam.Add (TempA1, true);
	}
}
