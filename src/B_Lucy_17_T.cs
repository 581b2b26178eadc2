/*
 * Buff that, the first time within one fixed-update window that the HP-change callback reports a
 * change that is not a heal, queues an attack from the ally team's Lucy character. The attack is a
 * free temporary Lucy_17_0 skill with PlusHit set, aimed at a random living enemy. FixedUpdate
 * clears the flag, so at most one attack is queued between two FixedUpdate calls.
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

public class B_Lucy_17_T : LucyBuff,IP_HPChange
{
	bool flag;
	public override void Init()
	{
		base.Init ();
		AllBuff = true;
	}
	public override string DescExtended()
	{
		// Fills the &a placeholder with the fixed number 7.
		return base.DescExtended().Replace("&a", 7.ToString());
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		flag = false;
	}
	public void HPChange(BattleChar Char, bool Healed)
	{
		if (Healed == false && this.flag == false) 
		{
			BattleSystem.DelayInput(Attack());
			flag = true;
		}
	}
	public IEnumerator Attack()
	{
		Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Lucy_17_0, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam);
		Tempskill.FreeUse = true;
		Tempskill.PlusHit = true;
		BattleSystem.instance.AllyTeam.LucyChar.ParticleOut(Tempskill, BattleSystem.instance.EnemyTeam.AliveChars.Random());
		yield return new WaitForSeconds(0.3f);
	}
}
