using UnityEngine;

public class Boss_Pope_AI : AI
{
	// A boss enemy's AI controller that triggers its skill_0 under certain condtions
	//If the boss’s HP is at most 70% of its max health, the Turn variable is 0 or less, and its ActionCount is 0, the Turn variable is set to 1, and skill_0 is returned. 
	//If its HP is at most 70% of its max health and its ActionCount is 0, the Turn variable is reduced by 1. 
	//If its Num variable is 0, it returns its skill_1 and increments Num. 
	//If its Num variable is 1, it returns its skill_2 and increments Num. 
	//Otherwise sets Num to 0 and returns skill_3.
	public int Turn;//Cooldown counter for skill_0.
	public int Num;

	public override Skill SkillSelect(int ActionCount)
	{
		//If HP is at most 70% of its max health, the Turn variable is 0 or less, and its ActionCount is 0.
		if (Misc.NumToPer(BChar.GetStat.maxhp, BChar.HP) <= 70 && Turn <= 0 && ActionCount == 0)
		{
			Turn = 1;
			return BChar.Skills[0];
		}
		//If its HP is at most 70% of its max health and its ActionCount is 0.
		if (Misc.NumToPer(BChar.GetStat.maxhp, BChar.HP) <= 70 && ActionCount == 0)
		{
			// This counts down only on first actions that did not use skill 0. So skill 0 returns
			// at most every other turn.
			Turn -= 1;
		}
		//If Num variable is 0, it returns its skill_1 and increments Num. 

		if(Num == 0)
		{
			Num += 1;
			return BChar.Skills[1];
		}
		//If Num variable is 1, it returns its skill_2 and increments Num.
		if(Num == 1)
		{
			Num += 1;
			return BChar.Skills[2];
		}
		//Set Num to 0 and returns skill_3.
		Num = 0;
		return BChar.Skills[3];
	}
}
