/*
 * Buff that recasts, through its holder, each skill used from hand by a team member who is not
 * Lucy.
 */
using UnityEngine;

public class B_Lucy_9 : Buff, IP_SkillUseHand_Team
{
	public void SKillUseHand_Team(Skill skill)
	{
		if (!skill.Master.IsLucy)
		{
			// The clone keeps the original master and gets Counting 9 before it goes to
			// SkillRandomUse with the holder.
			Skill copy = skill.CloneSkill(true, skill.Master);
			copy.Counting = 9;
			BattleTeam.SkillRandomUse(this.BChar, copy, false, true, false);
		}
	}
}
