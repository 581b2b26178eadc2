/*
 * Buff whose MPR stat equals its stack count at Init, so three stacks give MPR 3.
 */
using UnityEngine;

public class B_Lucy_10 : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.MPR = this.StackNum;
	}
}
