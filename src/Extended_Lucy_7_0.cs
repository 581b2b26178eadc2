/*
 * After its skill resolves, removes it from MyMainEx's TeamSkill list and casts a random skill
 * from what remains there.
 */
using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_7_0 : Skill_Extended
{
	public Extended_Lucy_7 MyMainEx;

	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		this.MyMainEx.TeamSkill.Remove(this.MySkill);
		if (this.MyMainEx.TeamSkill.Count != 0)
		{
			Skill skill = this.MyMainEx.TeamSkill.Random<Skill>();
			BattleTeam.SkillRandomUse(skill.Master, skill, false, false, false);
		}
	}
}
