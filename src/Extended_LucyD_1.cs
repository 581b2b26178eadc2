/*
 * On use, draws one card for the user's team and gives Lucy's character the Buff_B_LucyD_1_T buff,
 * with the user as its source.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_1 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		this.MySkill.Master.MyTeam.Draw(1);
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_LucyD_1_T, this.MySkill.Master, false, 0, false, -1, false);
	}
}
