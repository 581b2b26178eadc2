/*
 * Cuts damage and max HP by 15; unless difficulty is 2, max HP -50, dodge -10.
 */
using UnityEngine;

public class B_Witch_0_S_T : Buff
{
	public override void Init()
	{
		base.Init();
		PlusPerStat.Damage = -15;
		PlusPerStat.MaxHP = -15;
		if (SaveManager.NowData.GameOptions.Difficulty != 2)
		{
			PlusStat.dod = -10;
			PlusPerStat.MaxHP = -50;
		}
	}
}
