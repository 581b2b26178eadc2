/*
 * Draws three cards, then heals the first target back up to its Recovery value.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_D_6 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.AllyTeam.Draw(3);
		if (Targets[0].HP < Targets[0].Recovery)
		{
			// For example, HP 20 with Recovery 35 heals 15, and at or above Recovery no heal
			// happens.
			int missing = Targets[0].Recovery - Targets[0].HP;
			Targets[0].Heal(this.BChar, (float)missing, false, false, null);
		}
	}
}
