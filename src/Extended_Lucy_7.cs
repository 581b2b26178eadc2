/*
 * Creates one random non-disposable skill for each ally, to be cast by that ally, and queues one
 * Use step per ally. TeamSkill holds the created skills, and each Use takes one out at random and
 * casts it with its master. So every created skill is cast once, in random order.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_7 : Skill_Extended
{
	public List<Skill> TeamSkill = new List<Skill>();

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		this.TeamSkill = new List<Skill>();
		for (int i = 0; i < BattleSystem.instance.AllyList.Count; i++)
		{
			List<GDESkillData> list = new List<GDESkillData>();
			foreach (GDESkillData skillData in PlayData.ALLSKILLLIST)
			{
				if (skillData.User == BattleSystem.instance.AllyList[i].Info.KeyData && !skillData.Disposable)
				{
					list.Add(skillData);
				}
			}
			// The pick comes from this ally's own skill list, which is rebuilt for each ally.
			GDESkillData pickedData = list.Random<GDESkillData>();
			list.Remove(pickedData);
			Skill created = Skill.TempSkill(pickedData.Key, BattleSystem.instance.AllyList[i], BattleSystem.instance.AllyTeam).CloneSkill(false, null);
			this.TeamSkill.InsertRandom(created);
			created.isExcept = true;
		}
		for (int j = 0; j < BattleSystem.instance.AllyList.Count; j++)
		{
			// The number of queued Use steps equals the number of skills created, one per ally.
			BattleSystem.DelayInputAfter(this.Use());
		}
	}

	public IEnumerator Use()
	{
		Skill TempSkill = this.TeamSkill.Random<Skill>();
		this.TeamSkill.Remove(TempSkill);
		BattleTeam.SkillRandomUse(TempSkill.Master, TempSkill, false, false, false);
		yield return null;
	}
}
