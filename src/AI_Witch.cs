using UnityEngine;

public class AI_Witch : AI
{
	//Set up a condition for Witch_0's skill behavior.
	//The condition is based on the number of enemies remaining.

	public override Skill SkillSelect(int ActionCount)
	{
		// With only the Witch left it uses skill 0. With allies present it uses skill 1. An empty
		// list falls through to the base AI.
		if (BattleSystem.instance.EnemyList.Count == 1)//적 수가 1명이면
		{
			return BChar.Skills[0];
		}
		else if (BattleSystem.instance.EnemyList.Count > 1)//적 수가 2명 이상이면
		{
			return BChar.Skills[1];
		}

		return base.SkillSelect(ActionCount);
	}
}
