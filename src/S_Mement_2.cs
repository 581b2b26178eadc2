/*
 * When used, adds B_Mement_2_S to the team's Lucy character three times, credited to the user, and
 * then queues a follow-up hit of this same skill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_2 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);

		BChar.MyTeam.LucyChar.BuffAdd (GDEItemKeys.Buff_B_Mement_2_S, BChar);
		BChar.MyTeam.LucyChar.BuffAdd (GDEItemKeys.Buff_B_Mement_2_S, BChar);
		BChar.MyTeam.LucyChar.BuffAdd (GDEItemKeys.Buff_B_Mement_2_S, BChar);
		BattleSystem.DelayInput (Plushit (Targets));
	}
	public IEnumerator Plushit(List<BattleChar> Targets)
	{
		yield return new WaitForSecondsRealtime (0.1f);
		// After 0.1 seconds of real time, the follow-up goes to the first target if it is still
		// alive, otherwise to a random living enemy. It is skipped when no enemy is left.
		if (!Targets[0].IsDead) 
		{
			BChar.ParticleOut(MySkill, Targets[0]);
		}
		else if (BattleSystem.instance.EnemyTeam.AliveChars.Count != 0) 
		{
			BChar.ParticleOut(MySkill, BattleSystem.instance.EnemyTeam.AliveChars.Random());
		}
	}
}
