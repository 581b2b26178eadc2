/*
 * Skill extension whose damage scales with card counts. Damage is the truncated 23% of attack for
 * each skill in hand, plus the truncated 12% for each skill in the used deck. FixedUpdate writes
 * it to the preview; use writes it to the real base damage and then wastes one other skill in
 * hand.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_R1 : Skill_Extended
{
	int Damage
	{
		get
		{
			if (BattleSystem.instance == null) 
			{
				return 0;
			}
			int Temp = 0;
			// For example, with atk 30, four skills in hand (this one included) and six used: 4 *
			// 6 + 6 * 3 = 42.
			Temp += BattleSystem.instance.AllyTeam.Skills.Count * ((int)(this.BChar.GetStat.atk * 0.23f));
			Temp += BattleSystem.instance.AllyTeam.Skills_UsedDeck.Count * ((int)(this.BChar.GetStat.atk * 0.12f));
			return Temp;
		}
	}
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 0.23f)).ToString()).Replace("&b", ((int)(this.BChar.GetStat.atk * 0.12f)).ToString()).Replace("&c", Damage.ToString());
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate ();
		SkillBasePlusPreview.Target_BaseDMG = Damage;
	}
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle (SkillD, Targets);
		SkillBasePlus.Target_BaseDMG = Damage;
		for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++) 
		{
			if (BattleSystem.instance.AllyTeam.Skills [i] != this.MySkill) 
			{
				BattleSystem.instance.AllyTeam.Skills [i].MyButton.Waste ();
				// The break limits the waste to one skill, the first in hand order that is not
				// this one.
				break;
			}
		}
	}
}
