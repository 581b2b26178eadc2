/*
 * Buff that sets the holder's PlusDiscard stat to one when initialized.
 */
using UnityEngine;

public class B_LucyD_2 : Buff
{
	public override void Init()
	{
		this.PlusStat.PlusDiscard = 1;
	}
}
