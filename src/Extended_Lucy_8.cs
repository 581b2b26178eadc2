/*
 * Offers three different random Lucy skills, leaving out NoDrop entries and the skill being used,
 * and adds the chosen one to the ally hand.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_8 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<GDESkillData> list = new List<GDESkillData>();
		List<Skill> options = new List<Skill>();
		foreach (GDESkillData skillData in PlayData.ALLSKILLLIST)
		{
			// Matching on SkillD's KeyID keeps the skill being cast out of its own offer.
			if (skillData.User == "Lucy" && !skillData.NoDrop && skillData.KeyID != SkillD.MySkill.KeyID)
			{
				list.Add(skillData);
			}
		}
		for (int i = 0; i < 3; i++)
		{
			GDESkillData pickedData = list.Random<GDESkillData>();
			// Options are made with TempSkill for LucyChar and are not cloned, unlike the other
			// offers in these files.
			options.Add(Skill.TempSkill(pickedData.KeyID, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam));
			list.Remove(pickedData);
		}
		// This prompt is queued through DelayInput rather than EffectDelays.
		BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(options, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
	}

	public void Del(SkillButton skillButton)
	{
		BattleSystem.instance.AllyTeam.Add(skillButton.Myskill, true);
	}
}
