/*
 * When the first target is the user, heals the user by a tenth of max HP, shown as &a. Integer
 * division means 95 max HP heals 9.
 */
using System;
using System.Collections.Generic;

public class Extended_Public_30 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a", (this.BChar.GetStat.maxhp / 10).ToString());
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		if (Targets[0] == this.BChar)
		{
			this.BChar.Heal(this.BChar, (float)(this.BChar.GetStat.maxhp / 10), this.BChar.GetCri(), false, null);
		}
	}
}
