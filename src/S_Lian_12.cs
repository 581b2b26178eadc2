/*
 * When the first target is an ally, offers three damaging skills of that ally or from the public
 * category, as isExcept copies with Counting raised by two, and adds the chosen one to the hand.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class S_Lian_12 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		if (Targets[0].Info.Ally)
		{
			List<Skill> options = new List<Skill>();
			List<GDESkillData> pool = new List<GDESkillData>();
			foreach (GDESkillData skillData in PlayData.ALLSKILLLIST)
			{
				if (skillData.User == Targets[0].Info.KeyData || skillData.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
				{
					// A skill counts as damaging if its base or percentage damage is at least 1.
					if (skillData.Effect_Target.DMG_Base >= 1 || skillData.Effect_Target.DMG_Per >= 1)
					{
						pool.Add(skillData);
						// Own skills go in five times and public ones once, so an own skill is
						// five times as likely: 2 own plus 3 public gives a pool of 13 entries.
						if (skillData.User == Targets[0].Info.KeyData)
						{
							pool.Add(skillData);
							pool.Add(skillData);
							pool.Add(skillData);
							pool.Add(skillData);
						}
					}
				}
			}
			List<GDESkillData> picked = new List<GDESkillData>();
			for (int i = 0; i < 3; i++)
			{
				GDESkillData pickedData = pool.Random<GDESkillData>();
				pool.Remove(pickedData);
				// The five Remove calls clear every copy of an own skill, while for a public skill
				// the extra calls find nothing, so no skill is picked twice.
				pool.Remove(pickedData);
				pool.Remove(pickedData);
				pool.Remove(pickedData);
				pool.Remove(pickedData);
				picked.Add(pickedData);
			}
			for (int j = 0; j < 3; j++)
			{
				Skill skill = Skill.TempSkill(picked[j].KeyID, Targets[0], Targets[0].MyTeam);
				skill.isExcept = true;
				skill.Counting += 2;
				options.Add(skill);
			}
			// The prompt is queued with DelayInputAfter and has an empty caption.
			BattleSystem.DelayInputAfter(BattleSystem.I_OtherSkillSelect(options, new SkillButton.SkillClickDel(this.Del), string.Empty, false, true, true));
		}
	}

	public void Del(SkillButton Mybutton)
	{
		BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill, true);
	}
}
