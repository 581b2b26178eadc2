/*
 * Sets crit to 100 when the first target has any buff tagged DOT; otherwise crit goes back to 0 on
 * each use.
 */
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_24 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		this.PlusSkillStat.cri = 0f;
		foreach (Buff buff in Targets[0].Buffs)
		{
			if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
			{
				this.PlusSkillStat.cri = 100f;
			}
		}
	}
}
