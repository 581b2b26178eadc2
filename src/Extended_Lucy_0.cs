/*
 * When targeting, attaches two extensions to the first targeted card: a one-AP cost cut through
 * ExtendedAdd_Battle and a NotCount flag through ExtendedAdd.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_0 : Skill_Extended
{
	public override void SkillTargetSingle(List<Skill> Targets)
	{
		Extended_Lucy_0_1 costDown = new Extended_Lucy_0_1();
		Targets[0].ExtendedAdd_Battle(costDown);
		Extended_Lucy_0_2 notCount = new Extended_Lucy_0_2();
		Targets[0].ExtendedAdd(notCount);
	}
}
