/*
 * Skill extension that, on each fixed update, finds this skill's index in the ally hand. It then
 * attaches an S_Lucy_15_0 extension, linked back through Main, to every later skill that lacks
 * one. Nothing is attached when this skill is last in hand.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Lucy_15 : Skill_Extended
{
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		int myInt = 0;
		// If this skill is not in hand, myInt stays 0. If it appears twice, the last index wins.
		for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++) 
		{
			if (BattleSystem.instance.AllyTeam.Skills [i] == this.MySkill) 
			{
				myInt = i;
			}
		}
		for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++) 
		{
			if (i >= myInt && BattleSystem.instance.AllyTeam.Skills [i] != this.MySkill && myInt != BattleSystem.instance.AllyTeam.Skills.Count - 1 && BattleSystem.instance.AllyTeam.Skills [i].ExtendedFind ("S_Lucy_15_0", false) == null) 
			{
				S_Lucy_15_0 Temp = new S_Lucy_15_0 ();
				Temp.Main = this;
				BattleSystem.instance.AllyTeam.Skills [i].ExtendedAdd (Temp);
			}
		}
	}
}
