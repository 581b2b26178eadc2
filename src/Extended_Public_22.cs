/*
 * On use, gathers every non-disposable healing skill (HealSkill flag, or HEAL_Per of at least 1)
 * that either belongs to this character or is in the public category. It picks one at random and
 * adds a temporary clone of it, marked isExcept, to the ally team.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_22 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> list = new List<Skill>();
		List<GameDataEditor.GDESkillData> list2 = new List<GameDataEditor.GDESkillData>();
		using (List<GameDataEditor.GDESkillData>.Enumerator enumerator = PlayData.ALLSKILLLIST.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameDataEditor.GDESkillData skill = enumerator.Current;
				// The owner test and the category test are joined by OR, so a public skill of
				// another character still qualifies.
				if (skill.User == this.BChar.Info.KeyData || skill.Category.Key == GameDataEditor.GDEItemKeys.SkillCategory_PublicSkill)
				{
					if (!skill.Disposable && (skill.HealSkill || skill.Effect_Target.HEAL_Per >= 1))
					{
						list2.Add(skill);
					}
				}
			}
		}
		GameDataEditor.GDESkillData random = list2.Random<GameDataEditor.GDESkillData>();
		list2.Remove(random);
		list.Add(Skill.TempSkill(random.Key, this.BChar, BattleSystem.instance.AllyTeam).CloneSkill(false, null));
		list[0].isExcept = true;
		// The list holds exactly one clone here, so this loop adds only that skill.
		using (List<Skill>.Enumerator enumerator2 = list.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				Skill n = enumerator2.Current;
				BattleSystem.instance.AllyTeam.Add(n, true);
			}
		}
	}
}
