/*
 * On use, gives every other card in the ally hand an extension that cuts its AP cost by one, and
 * leaves the card being used unchanged.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_3 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
		{
			if (skill != this.MySkill)
			{
				Extended_Lucy_3_1 costDown = new Extended_Lucy_3_1();
				skill.ExtendedAdd(costDown);
			}
		}
	}
}
