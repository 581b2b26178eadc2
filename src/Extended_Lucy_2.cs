/*
 * Offers three different random non-disposable skills of the first target's character, built as
 * isExcept copies, and adds the chosen one to the ally hand.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_2 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> list = new List<Skill>();
		List<GDESkillData> pool = new List<GDESkillData>();
		foreach (GDESkillData skillData in PlayData.ALLSKILLLIST)
		{
			if (skillData.User == Targets[0].Info.KeyData && !skillData.Disposable)
			{
				pool.Add(skillData);
			}
		}
		// Each pick is removed from the pool, so the three options are always different skills.
		for (int i = 0; i < 3; i++)
		{
			GDESkillData pickedData = pool.Random<GDESkillData>();
			pool.Remove(pickedData);
			list.Add(Skill.TempSkill(pickedData.Key, Targets[0], BattleSystem.instance.AllyTeam).CloneSkill(false, null));
			list[i].isExcept = true;
		}
		// The offered cards are new CloneSkill copies, so Del adds a new card to the hand rather
		// than taking one from a pile.
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill, true);
	}
}
