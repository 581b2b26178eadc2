/*
 * Adds base damage equal to 30% of the user's attack for each Mement_P skill use logged in the
 * current or previous turn. The result goes into SkillBasePlus.Target_BaseDMG on every fixed
 * update and again at use.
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

public class S_Mement_8 : Skill_Extended
{
	public int PlusDmg 
	{
		get
		{
			// Outside a battle there are no logs to read, so the bonus is 0.
			if (BattleSystem.instance == null) 
			{
				return 0;
			}
			int Num = 0;
			foreach (BattleLog B in BattleSystem.instance.BattleLogs) 
			{
				// Turn at least TurnNum - 1 covers this turn and the one before it.
				if (B.Turn >= BattleSystem.instance.TurnNum - 1) 
				{
					if (B.UsedSkill.MySkill.KeyID == GDEItemKeys.Skill_S_Mement_P) 
					{
						Num++;
					}
				}
			}
			// For example, atk 40 with three logged uses gives (int)(3 * 12.0) = 36; only the
			// final product is truncated.
			return (int)(Num * (this.BChar.GetStat.atk * 0.3f));
		}
	}
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 0.3f)).ToString()).Replace("&b", PlusDmg.ToString());
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate ();
		SkillBasePlus.Target_BaseDMG = PlusDmg;
	}
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle (SkillD, Targets);
		SkillBasePlus.Target_BaseDMG = PlusDmg;
	}
}
