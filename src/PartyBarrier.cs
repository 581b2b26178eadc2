/*
 * Groups characters under one shared barrier with its hit points and a saved damage value.
 */
using System.Collections.Generic;
using UnityEngine;

public class PartyBarrier
{
	public List<BattleChar> Target = new List<BattleChar>();

	public int BarrierHP;

	public int SaveDamage;
}
