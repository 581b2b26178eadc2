/*
 * Fills &a with 7 in the description. When used, it gives the ally team's Lucy character a
 * B_Lucy_17_T buff credited to this skill's master.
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

public class S_Lucy_17 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a",7.ToString());
	}
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		BattleSystem.instance.AllyTeam.LucyChar.BuffAdd (GDEItemKeys.Buff_B_Lucy_17_T, MySkill.Master);
	}
}
