/*
 * When used, finds the highest AP among the other skills in hand and queues a random-target use of
 * every skill at exactly that AP through DelayInputAfter. For example, with other skills costing
 * 1, 3 and 3, both 3-cost skills are queued.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Lucy_16 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		// Starting from 0 means that when no other skill costs more than 0, every 0-cost skill is
		// queued.
		int ap = 0;
		foreach (Skill S in BattleSystem.instance.AllyTeam.Skills) 
		{
			if (S != this.MySkill && S.AP > ap) 
			{
				ap = S.AP;
			}
		}
		List<Skill> Temps = new List<Skill> ();
		foreach (Skill S in BattleSystem.instance.AllyTeam.Skills) 
		{
			if (S != this.MySkill && S.AP == ap) 
			{
				Temps.Add (S);
			}
		}
		foreach (Skill S in Temps) 
		{
			BattleSystem.DelayInputAfter (BattleSystem.instance.SkillRandomUseIenum (S.Master, S, false, false, true));
		}
	}
}
