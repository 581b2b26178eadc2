/*
 * Skill effect that draws two cards for the user's team on use.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_0 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		this.MySkill.Master.MyTeam.Draw(2);
	}
}
