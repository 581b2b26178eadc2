/*
 * On use, gives Lucy's character the Buff_B_Lucy_9 buff, with Lucy herself as its source.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_9 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_Lucy_9, BattleSystem.instance.AllyTeam.LucyChar, false, 0, false, -1, false);
	}
}
