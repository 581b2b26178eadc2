/*
 * When used, queues a volley after the current queue. Useeffect2 reads the hand size once and
 * queues that many Ienum coroutines, each firing a free PlusHit temporary Mement_6 skill at a
 * random enemy. Waste is queued after them and discards the two highest-AP skills in hand.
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

public class S_Mement_6 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		// &a shows 60% of the user's attack truncated to an int; for example, atk 25 gives 15.
		return base.DescExtended(desc).Replace ("&a", ((int)(this.BChar.GetStat.atk * 0.6f)).ToString ());
	}
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle (SkillD, Targets);
		BattleSystem.DelayInputAfter (Useeffect2());
	}

	public IEnumerator Useeffect2()
	{
		int Num = BattleSystem.instance.AllyTeam.Skills.Count;
		for (int i = 0; i < Num; i++) 
		{
			BattleSystem.DelayInput (Ienum ());
		}
		BattleSystem.DelayInput (Waste ());
		yield return null;
	}

	public IEnumerator Ienum()
	{
		Skill Tempskill = Skill.TempSkill (GDEItemKeys.Skill_S_Mement_6, BChar, BChar.MyTeam);
		Skill_Extended Temp = new Skill_Extended ();

		// Damage is lowered by the negated Misc.PerToNum result for the skill's DMG_Per and 50.
		Temp.PlusSkillPerStat.Damage = - (int)Misc.PerToNum (Tempskill.MySkill.Effect_Target.DMG_Per, 50.0f);
		Tempskill.ExtendedAdd (Temp);
		Tempskill.isExcept = true;
		Tempskill.FreeUse = true;
		Tempskill.PlusHit = true;
		BChar.ParticleOut (Tempskill, BChar.BattleInfo.EnemyList.Random ());
		yield return new WaitForFixedUpdate ();
	}

	public IEnumerator Waste()
	{
		List<Skill> TempList = new List<Skill> ();
		TempList.AddRange (BattleSystem.instance.AllyTeam.Skills);
		int SkillNum = TempList.Count;
		// Caps discards at two: with one skill in hand only that one is wasted, and with none the
		// loop never runs.
		if (SkillNum >= 2) 
		{
			SkillNum = 2;
		}
		Skill Temp = null;
		int ap = -99;
		int Num = 0;
		for (int i = 0; i < SkillNum; i++) 
		{
			// ap is reset on each pass so each pass finds the highest AP among the skills still
			// left.
			ap = -99;
			Num = 0;
			for (int j = 0; j < TempList.Count; j++) 
			{
				// Strict greater-than keeps the earliest skill when several tie for the highest
				// AP.
				if (TempList [j].AP > ap) 
				{
					Temp = TempList [j];
					ap = TempList [j].AP;
					Num = j;
				}
			}
			if (Temp != null) 
			{
				Temp.MyButton.Waste ();
				TempList.RemoveAt (Num);
			}
		}
		yield return null;
	}
}
