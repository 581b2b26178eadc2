/*
 * Buff that gives the ally team one AP each time its Draw hook fires for a real draw by a living
 * owner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class B_Lucy_11 : Buff, IP_Draw
{
	public IEnumerator Draw(Skill Drawskill, bool NotDraw)
	{
		// AP only rises while below MAXAP, so with AP 3 of 3 nothing changes, and a call with
		// NotDraw set adds nothing.
		if (!NotDraw && !Drawskill.Master.IsDead && BattleSystem.instance.AllyTeam.AP < BattleSystem.instance.AllyTeam.MAXAP)
		{
			BattleSystem.instance.AllyTeam.AP++;
		}
		yield return null;
	}
}
