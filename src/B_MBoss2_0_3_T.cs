using UnityEngine;

public class B_MBoss2_0_3_T : Buff
{
	//The B_MBoss2_0_3_T class is a Buff that decreases the attack damage by 33%.

	public override void Init()
	{
		base.Init();
		PlusPerStat.Damage = -33;
	}
}
