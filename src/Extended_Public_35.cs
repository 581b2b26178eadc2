/*
 * Offers three healing skills to choose from. It builds the same own-or-public, non-disposable
 * pool as the single-pick heal extension, draws three entries, and lowers each one's APChange. It
 * then queues a selection window, and the chosen clone is added to the ally team.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_35 : Skill_Extended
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
					if (!skill.Disposable && (skill.HealSkill || skill.Effect_Target.HEAL_Per >= 1))
					{
						list2.Add(skill);
					}
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			GameDataEditor.GDESkillData random = list2.Random<GameDataEditor.GDESkillData>();
			// Removing each pick from the pool keeps the three offers distinct from each other.
			list2.Remove(random);
			list.Add(Skill.TempSkill(random.Key, this.BChar, BattleSystem.instance.AllyTeam).CloneSkill(false, null));
			// list[i] is the clone just added, since each pass appends exactly one skill.
			list[i].isExcept = true;
			list[i].APChange--;
		}
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), I2.Loc.ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		// The offered clone itself is added, so it keeps its isExcept flag and reduced APChange.
		BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill, true);
	}
}
