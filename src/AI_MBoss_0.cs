using UnityEngine;

public class AI_MBoss_0 : AI
{
	// Implements the AI behavior for the boss character MBoss_0, which randomly selects between its first two skills 
	// but always uses its third skill on its second action.

	public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
	{
		// The first action's speed is forced to 1, whatever its original speed.
		if(ActionCount == 0)
		{
			return 1;
		}
		return base.SpeedChange(skill, ActionCount, OriginSpeed);
	}
	//On the second action, use skill_2
	public override Skill SkillSelect(int ActionCount)
	{
		// Index 2 on the second action. Every other action picks index 0 or 1 at random, because
		// the int upper bound is excluded.
		if (ActionCount == 1)
		{
			return BChar.Skills[2];
		}
		return BChar.Skills[Random.Range(0, 2)];
	}
}
