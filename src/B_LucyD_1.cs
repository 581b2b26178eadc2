/*
 * Buff that adds one to the holder's PlusDraw stat when initialized.
 */
using UnityEngine;

public class B_LucyD_1 : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.PlusDraw = 1;
	}
}
