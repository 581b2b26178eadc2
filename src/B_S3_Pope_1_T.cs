using UnityEngine;

public class B_S3_Pope_1_T : Buff
{
	//This class extends the Buff class and sets a damage tick on the character
	//equal to 3 times the number of that character's skills in the player's hand.

	//This function is called every physics update to refresh the damage tick.
	public override void FixedUpdate()
	{
		int SkillNum = 0;
		foreach (var Temp in BattleSystem.instance.AllyTeam.Skills)
		{
			if(Temp.Master == BChar)
			{
				SkillNum++;
			}
		}
		// Example: 4 of this character's cards in hand gives a damage tick of 12. The tick is set
		// before base.FixedUpdate runs.
		PlusDamageTick = SkillNum * 3;//The damage tick is 3 times the number of skills the character has in hand
		base.FixedUpdate();
	}
}
