/*
 * Fills the ally hand up to ten cards with random copies of non-disposable skills that belong to
 * the first target or to the public category, each flagged isExcept.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_1 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<GDESkillData> list = new List<GDESkillData>();
		foreach (GDESkillData skillData in PlayData.ALLSKILLLIST)
		{
			if (skillData.User == Targets[0].Info.KeyData || skillData.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
			{
				if (!skillData.Disposable)
				{
					list.Add(skillData);
				}
			}
		}
		// Only free slots are filled: 7 cards in hand give 3 new ones, while 10 or more give a
		// count of zero or less, so the loop never runs.
		int count = 10 - BattleSystem.instance.AllyTeam.Skills.Count;
		for (int i = 0; i < count; i++)
		{
			// Every pick draws from the full pool, so the same skill can be created more than
			// once.
			Skill skill = Skill.TempSkill(list.Random<GDESkillData>().Key, Targets[0], BattleSystem.instance.AllyTeam).CloneSkill(false, null);
			skill.isExcept = true;
			BattleSystem.instance.AllyTeam.Add(skill, true);
		}
	}
}
