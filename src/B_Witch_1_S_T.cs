using UnityEngine;

public class B_Witch_1_S_T : Buff
{
	// Per stack, damage is raised by 40% and damage taken by 30.
	// On "hard" difficulty dodge is also raised by 8 per stack.

	public override void Init()
	{
		base.Init();
		// Example at 2 stacks: damage +80 percent and DMGTaken +60. On difficulty 2 dodge is also
		// +16.
		PlusPerStat.Damage = StackNum * 40; 
		PlusStat.DMGTaken = (StackNum * 30);

		if(SaveManager.NowData.GameOptions.Difficulty == 2)
		{
			PlusStat.dod = (StackNum * 8);
		}
	}
}
