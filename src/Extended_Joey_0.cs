/*
 * Adds one character's skill extensions and a buff. One skill draws two cards and removes a random
 * debuff from its target. A stacking buff raises debuff and damage-over-time hit chance. Another
 * skill queues extra hits on random enemies, and a separate extension sets its damage base to half
 * the user's reg stat.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using GameDataEditor;
using UI2D;
using UnityEngine;
using UnityEngine.UI;

public class Extended_Joey_9 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		BattleSystem.instance.AllyTeam.Draw(2);
		// Picks one random debuff. When the target has none, the result is null and nothing is
		// removed.
		Buff buff = Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF, true, false).Random<Buff>();
		if (buff != null)
		{
			buff.SelfDestroy();
		}
	}
}

public class B_Joey_10_T : Buff
{
	public override void BuffStat()
	{
		base.BuffStat();
		// Both bonuses scale with stacks, so 2 stacks give +30 to each.
		this.PlusStat.HIT_DEBUFF = 15 * this.StackNum;
		this.PlusStat.HIT_DOT = 15 * this.StackNum;
	}

	public override void Init()
	{
		base.Init();
	}
}

public class Extended_Joey_11 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&a", ((int)((float)this.BChar.GetStat.reg * 0.5f)).ToString());
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		int num = 0;
		foreach (BattleAlly battleAlly in BattleSystem.instance.AllyList)
		{
			num += battleAlly.GetBuffs(BattleChar.GETBUFFTYPE.BUFF, false, false).Count;
		}
		// Halves the buff count across all allies, rounding down, and caps it at five. For
		// example, 7 buffs give 3 hits and 12 give 5.
		num /= 2;
		if (num >= 5)
		{
			num = 5;
		}
		for (int i = 0; i < num; i++)
		{
			BattleSystem.DelayInputAfter(this.Effect());
		}
	}

	public IEnumerator Effect()
	{
		yield return new WaitForSeconds(0.1f);
		Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Joey_11_0, this.BChar, this.BChar.MyTeam, false, false);
		Skill_Extended Temp = new Skill_Extended();
		Tempskill.ExtendedAdd(Temp);
		Tempskill.isExcept = true;
		Tempskill.FreeUse = true;
		Tempskill.PlusHit = true;
		// Each queued hit picks its own random enemy.
		this.BChar.ParticleOut(Tempskill, this.BChar.BattleInfo.EnemyList.Random<BattleEnemy>());
		yield break;
	}
}

public class Extended_Joey_11_0 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		this.IsDamage = true;
		// Integer truncation after halving, so reg 23 gives 11.
		this.SkillBasePlus.Target_BaseDMG = (int)((float)this.BChar.GetStat.reg * 0.5f);
	}
}
