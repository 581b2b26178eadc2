/*
 * On use, gives Lucy's character the Buff_B_Lucy_11 buff, with Lucy as its source, then draws one
 * card for the ally team.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_11 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_Lucy_11, BattleSystem.instance.AllyTeam.LucyChar, false, 0, false, -1, false);
		BattleSystem.instance.AllyTeam.Draw();
	}
}
