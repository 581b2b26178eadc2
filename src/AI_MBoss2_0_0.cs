using UnityEngine;

public class AI_MBoss2_0_0 : AI
{
	// AI controller class where the boss picks its skill by how often it has readied itself

    // Counter for the number of times the enemy is ready
	public int Ready;

	//Variable to keep track of whether this is the first turn
	public bool FirstTurn = true;

    public override void Update()
	{
		base.Update();
	}

	// Called before the enemy character's action. 
	public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
	{
		// SpeedChange clears FirstTurn. If SkillSelect runs first, it sees true and picks skill 0.
		if (FirstTurn)
		{
			FirstTurn = false;
			return 0;
		}
		return base.SpeedChange(skill, ActionCount, OriginSpeed);
	}

	public override Skill SkillSelect(int ActionCount)
	{
		if (FirstTurn)
		{
			return BChar.Skills[0];
		}
		else if (Ready >= 2)
		{
			return BChar.Skills[0];
		}
		else if (Ready >= 1)
		{
			return BChar.Skills[2];
		}
		else
		{
			return BChar.Skills[1];
		}
	}
}
