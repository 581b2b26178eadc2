/*
 * Adds bonus base damage only against a non-ally first target whose enemy category is Paros. The
 * bonus is CalculationResult of the character's atk with 40, and the description shows the same
 * value for a&.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_32 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("a&", BattleChar.CalculationResult(this.BChar.Info.get_stat.atk, 40, 0).ToString());
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		// Resetting on every use keeps a Paros bonus from carrying over to the next target.
		this.SkillBasePlus.Target_BaseDMG = 0;
		if (!Targets[0].Info.Ally && Targets[0].Info.EnemyCate == GDEItemKeys.EnemyCategory_ECategory_Paros)
		{
			this.SkillBasePlus.Target_BaseDMG = BattleChar.CalculationResult(this.BChar.Info.get_stat.atk, 40, 0);
		}
	}
}
