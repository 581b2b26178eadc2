/*
 * On use, adds one to the team's DiscardCount, gives Lucy's character the Buff_B_LucyD_2_T buff
 * from the user, then draws one card.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_2 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		this.MySkill.Master.MyTeam.DiscardCount++;
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_LucyD_2_T, this.MySkill.Master, false, 0, false, -1, false);
		this.MySkill.Master.MyTeam.Draw(1);
	}
}
