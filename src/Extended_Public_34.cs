/*
 * On use, takes a random non-disposable damaging skill from the pool of this character's own
 * skills and public skills. It adds a temporary clone of it to the ally team, marked isExcept and
 * with APChange lowered by one.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_34 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		List<Skill> list = new List<Skill>();
		List<GameDataEditor.GDESkillData> list2 = new List<GameDataEditor.GDESkillData>();
		using (List<GameDataEditor.GDESkillData>.Enumerator enumerator = PlayData.ALLSKILLLIST.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GameDataEditor.GDESkillData skill = enumerator.Current;
				if (skill.User == this.BChar.Info.KeyData || skill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
				{
					// Base or percent damage of 1 or more counts as damaging, so a skill with
					// DMG_Per 50 and DMG_Base 0 qualifies.
					if (!skill.Disposable && (skill.Effect_Target.DMG_Base >= 1 || skill.Effect_Target.DMG_Per >= 1))
					{
						list2.Add(skill);
					}
				}
			}
		}
		GameDataEditor.GDESkillData random = list2.Random<GameDataEditor.GDESkillData>();
		list2.Remove(random);
		// The clone is taken from a temporary skill tied to the ally team, so changing its flags
		// doesn't touch the pool data.
		list.Add(Skill.TempSkill(random.Key, this.BChar, BattleSystem.instance.AllyTeam).CloneSkill(false, null));
		list[0].isExcept = true;
		list[0].APChange--;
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
