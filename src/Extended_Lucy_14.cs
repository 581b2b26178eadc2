/*
 * On use, attaches a new Extended_Lucy_14_0 to the basic skill button of every ally in AllyList.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_14 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		foreach (BattleAlly battleAlly in BattleSystem.instance.AllyList)
		{
			battleAlly.MyBasicSkill.buttonData.ExtendedAdd(new Extended_Lucy_14_0());
		}
	}
}
