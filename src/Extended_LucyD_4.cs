using GameDataEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After the owner uses a skill, one other random card in the hand is deleted and three cards are
/// drawn.
/// </summary>
public class Extended_LucyD_4 : Skill_Extended, IP_SkillUse_User_After
{
	public override void Init()
	{
		base.Init();
		this.OnePassive = true;
	}

	public void SkillUseAfter(Skill SkillD)
	{
		List<Skill> skills = new List<Skill>(this.MySkill.Master.MyTeam.Skills);
		for (int i = 0; i < skills.Count; i++)
		{
			// Takes the used skill out of a copy of the hand list, so it cannot be the card that gets
			// deleted.
			if (skills[i] == SkillD)
			{
				skills.RemoveAt(i);
				break;
			}
		}
		if (skills.Count >= 1)
		{
			skills.Random<Skill>().Delete(false);
		}
		this.MySkill.Master.MyTeam.Draw(3);
	}
}
