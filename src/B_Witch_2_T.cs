using UnityEngine;

public class B_Witch_2_T : Buff
{
	//The B_Witch_2_T class lowers damage and healing per stack based on the difficulty level.
	//On hard difficulty the reduction is larger and dodge is lowered as well.
	public override void Init()
	{
		base.Init();
		if (SaveManager.NowData.GameOptions.Difficulty == 2)
		{
			// Example at 2 stacks on hard: damage and healing -50 percent and dodge -10. On other
			// difficulties it is -20 percent each.
			PlusPerStat.Damage = (-25) * StackNum;
			PlusPerStat.Heal = (-25) * StackNum;
			PlusStat.dod = (-5) * StackNum;
		}
		else
		{
			PlusPerStat.Damage = (-10) * StackNum;
			PlusPerStat.Heal = (-10) * StackNum;
		}
	}
}
