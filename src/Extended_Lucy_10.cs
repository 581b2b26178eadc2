/*
 * Skill whose AP cost drops by one at every TurnUpdate, and which gives Lucy's character
 * Buff_B_Lucy_10 on use.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_10 : Skill_Extended
{
	public override void TurnUpdate()
	{
		base.TurnUpdate();
		// The drops add up, so after two updates APChange is two lower than where it started.
		this.APChange--;
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_Lucy_10, BattleSystem.instance.AllyTeam.LucyChar, false, 0, false, -1, false);
	}
}
