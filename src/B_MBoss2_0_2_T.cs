using UnityEngine;

public class B_MBoss2_0_2_T : Buff
{
	//Defines a Buff that reduces healing taken by 40.
	public override void Init()
	{
		base.Init();
		// This is a flat -40 on HEALTaken, not a per-stat percentage.
		PlusStat.HEALTaken = -40f;
	}
}
