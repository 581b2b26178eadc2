/*
 * Battle effects for relic items: buffs that fire at their third stack, a card that heals and
 * cleanses, and a chain that turns overkill damage on enemies into a stored value. In that chain,
 * an enemy-side damage hook feeds a buff on Lucy that holds the total. The buff attaches an
 * extension to every targeted card in hand, and the first such card used spends the value and
 * removes the buff. Every other copy of the extension then removes itself once it sees the buff
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class S_TwinsRelic : Skill_Extended
{
	public S_TwinsRelic()
	{
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		// Heals only the first target, by half its max HP truncated: 45 max HP heals 22. All of
		// that target's debuffs are then destroyed.
		Targets[0].Heal(this.BChar, (int)((float)Targets[0].GetStat.maxhp * 0.5f), false, true, null);
		foreach (Buff buff in Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.ALLDEBUFF, true, false))
		{
			buff.SelfDestroy();
		}
	}
}
public class B_GolemRelic : Buff
{
	public B_GolemRelic()
	{
	}

	public override void Init()
	{
		base.Init();
		// Acts only when Init runs with exactly 3 stacks, and the buff removes itself before
		// acting.
		if (this.StackNum == 3)
		{
			SelfDestroy();
			int num = 0;
			// Picks random hand cards until one lacks both Golem_P extensions. num counts the
			// misses, so at most 50 picks are made, and nothing is added if all of them fail.
			for (;;)
			{
				Skill skill = BChar.BattleInfo.AllyTeam.Skills.Random<Skill>();
				if (skill.ExtendedFind("Extended_Golem_P_0", false) == null && skill.ExtendedFind("Extended_Golem_P_1", false) == null)
				{
					skill.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Golem_Ex_1));
					BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.instance.ExtendedSkillAddDelay(skill));
					break;
				}
				num++;
				if (num >= 50)
				{
					break;
				}
			}
		}
	}
}
public class B_WitchRelic : Buff
{
	public B_WitchRelic()
	{
	}

	public override void Init()
	{
		base.Init();
		if (this.StackNum == 3)
		{
			SelfDestroy();
			// Adds a temporary S_WitchRelic card, owned by Lucy, to the allied hand.
			BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_WitchRelic, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam), true);
		}
	}
}
public class B_Trailofmadness_E : Buff, IP_DamageTake
{
	public B_Trailofmadness_E()
	{
	}

	public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
	{
		// Only the overkill part counts: 10 HP taking 25 damage adds 15. The first overkill
		// creates the ally buff with that value and returns; later ones add to the existing buff.
		if (this.BChar.HP < Dmg)
		{
			if (!BattleSystem.instance.AllyTeam.LucyChar.BuffFind(GDEItemKeys.Buff_B_Trailofmadness_Ally, false))
			{
				B_Trailofmadness_Ally b_Trailofmadness_Ally = BattleSystem.instance.AllyTeam.LucyChar.BuffAdd(GDEItemKeys.Buff_B_Trailofmadness_Ally, BattleSystem.instance.AllyTeam.LucyChar, false, 0, false, -1, false) as B_Trailofmadness_Ally;
				b_Trailofmadness_Ally.PlusValue = Dmg - this.BChar.HP;
				return;
			}
			B_Trailofmadness_Ally b_Trailofmadness_Ally2 = BattleSystem.instance.AllyTeam.LucyChar.BuffReturn(GDEItemKeys.Buff_B_Trailofmadness_Ally, false) as B_Trailofmadness_Ally;
			b_Trailofmadness_Ally2.PlusValue += Dmg - this.BChar.HP;
		}
	}
}
public class B_Trailofmadness_Ally : Buff
{
	public B_Trailofmadness_Ally()
	{
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// PlusValue is capped at 50 every frame, so stored overkill above 50 is lost.
		if (this.PlusValue >= 50)
		{
			this.PlusValue = 50;
		}
		foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
		{
			// Every targeted card in hand that lacks the extension gets one pointing back at this
			// buff. The name check keeps each card to one copy.
			if (skill.IsTargetSkill && skill.ExtendedFind("Extended_Trailofmadness", false) == null)
			{
				Extended_Trailofmadness extended_Trailofmadness = Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Trailofmadness_Ex) as Extended_Trailofmadness;
				extended_Trailofmadness.Mainbuff = this;
				skill.ExtendedAdd(extended_Trailofmadness);
			}
		}
	}

	public int PlusValue;
}
public class Extended_Trailofmadness : Skill_Extended
{
	public B_Trailofmadness_Ally Mainbuff;

	private bool flag;

	public Extended_Trailofmadness()
	{
	}

	public override string ExtendedDes()
	{
		return base.ExtendedDes().Replace("&a", this.Mainbuff.PlusValue.ToString());
	}

	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		this.Result(Targets[0].Info.Ally, Targets.Count);
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// flag ensures removal is scheduled only once after the main buff is marked destroyed.
		if (!this.flag && this.Mainbuff.DestroyBuff)
		{
			this.flag = true;
			BattleSystem.DelayInput(this.Destroybuff());
		}
	}

	public IEnumerator Destroybuff()
	{
		this.SelfDestroy();
		yield return null;
		yield break;
	}

	public void Result(bool ally, int count)
	{
		int num = this.Mainbuff.PlusValue;
		if (num >= 50)
		{
			num = 50;
		}
		this.SkillBasePlus.Target_BaseHeal = 0;
		this.SkillBasePlus.Target_BaseDMG = 0;
		if (num <= 0)
		{
			return;
		}
		// The stored value is split by integer division: 50 over 3 targets gives 16 each. It
		// becomes a heal bonus when the first target is an ally and a damage bonus otherwise, and
		// then the main buff is removed. At 0 or below, the bonuses stay cleared and the buff
		// remains.
		num /= count;
		if (ally)
		{
			this.SkillBasePlus.Target_BaseHeal = num;
		}
		else
		{
			this.SkillBasePlus.Target_BaseDMG = num;
		}
		this.Mainbuff.SelfDestroy();
	}
}
public class Extended_ChaosHourglass : Skill_Extended
{
	public Extended_ChaosHourglass()
	{
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// While the item's Trigger is set, the card's cost drops by 99. Otherwise the change is
		// reset to 0, so the discount ends in the frame after Trigger clears.
		if (this.MyItem.Trigger)
		{
			this.APChange = -99;
			return;
		}
		this.APChange = 0;
	}

	/// <summary>
	/// Set by ChaosHourglass when it creates this extension. Trigger is read through it every
	/// frame.
	/// </summary>
	public PItem.ChaosHourglass MyItem;
}
