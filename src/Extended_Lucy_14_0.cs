/*
 * One-use modifier for a basic skill: one AP cheaper, with NotCount and BasicOption set, and it
 * removes itself once the skill is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_14_0 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		this.APChange = -1;
		this.NotCount = true;
		this.BasicOption = true;
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		base.SelfDestroy();
	}
}
