/*
 * After a non-free use from hand, removes this skill from MyMainEx's TeamSkill list and casts the
 * first skill that remains there with its master.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_13_0 : Skill_Extended
{
	public Extended_Lucy_13 MyMainEx;

	public override void SkillUseHandNotFree()
	{
		this.MyMainEx.TeamSkill.Remove(this.MySkill);
		if (this.MyMainEx.TeamSkill.Count != 0)
		{
			Skill skill = this.MyMainEx.TeamSkill[0];
			BattleTeam.SkillRandomUse(skill.Master, skill, false, false, false);
		}
	}
}
