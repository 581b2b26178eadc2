/*
 * Defines two serializable stat bundles that combine field by field with + and -. PerStat holds
 * three integers. Stat holds combat numbers and status flags: + also merges flags by OR from the
 * right operand, while - subtracts numbers but keeps the left operand's flags. StatChange adds a
 * whole number to one of six float stats chosen by a STATS value.
 */
using System;

[Serializable]
public struct PerStat
{
	public int Damage;

	public int Heal;

	public int MaxHP;

	/// <summary>
	/// Returns a new value and changes neither operand, since A is copied as a struct; for example
	/// (Damage 5, Heal 2, MaxHP 10) + (1, 0, -3) gives (6, 2, 7).
	/// </summary>
	public static PerStat operator +(PerStat A, PerStat B)
	{
		PerStat result = A;
		result.Damage += B.Damage;
		result.Heal += B.Heal;
		result.MaxHP += B.MaxHP;
		return result;
	}

	public static PerStat operator -(PerStat A, PerStat B)
	{
		PerStat result = A;
		result.Damage -= B.Damage;
		result.Heal -= B.Heal;
		result.MaxHP -= B.MaxHP;
		return result;
	}
}
/// <summary>
/// A default Stat is all zero and false, so adding or subtracting it leaves the other operand
/// unchanged.
/// </summary>
[Serializable]
public struct Stat
{
	public int maxhp;

	public float atk;

	public float def;

	public float cri;

	public float dod;

	public float hit;

	public float reg;

	public int spd;

	public float RES_DOT;

	public float RES_CC;

	public float RES_DEBUFF;

	public float HIT_DOT;

	public float HIT_CC;

	public float HIT_DEBUFF;

	public float PlusCriHeal;

	public float PlusCriDmg;

	public float HEALTaken;

	public int AggroPer;

	public float Penetration;

	public float DMGTaken;

	public bool Vanish;

	public bool Stun;

	public bool PerfectDodge;

	public int PlusDraw;

	public int PlusDiscard;

	public int MPR;

	public bool Strength;

	public bool Weak;

	public int DeadImmune;

	public bool PerfectShield;

	public int crihit;

	public int CRIGetDMG;

	public bool HitMaximum;

	public bool IgnoreTaunt_EnemySelf;

	public bool IgnoreTaunt;

	public int PlusMPUse;

	public int PlusFixedMPUse;

	public bool invincibility;

	/// <summary>
	/// Adds every numeric field of B to a copy of A; int fields wrap on overflow unless checked
	/// arithmetic is enabled.
	/// </summary>
	public static Stat operator +(Stat A, Stat B)
	{
		Stat result = A;
		result.maxhp += B.maxhp;
		result.atk += B.atk;
		result.def += B.def;
		result.cri += B.cri;
		result.dod += B.dod;
		result.hit += B.hit;
		result.reg += B.reg;
		result.spd += B.spd;
		result.CRIGetDMG += B.CRIGetDMG;
		result.PlusCriDmg += B.PlusCriDmg;
		result.PlusCriHeal += B.PlusCriHeal;
		result.HEALTaken += B.HEALTaken;
		result.AggroPer += B.AggroPer;
		result.Penetration += B.Penetration;
		result.DMGTaken += B.DMGTaken;
		result.RES_CC += B.RES_CC;
		result.RES_DEBUFF += B.RES_DEBUFF;
		result.RES_DOT += B.RES_DOT;
		result.HIT_CC += B.HIT_CC;
		result.HIT_DEBUFF += B.HIT_DEBUFF;
		result.HIT_DOT += B.HIT_DOT;
		result.PlusDraw += B.PlusDraw;
		result.PlusDiscard += B.PlusDiscard;
		result.DeadImmune += B.DeadImmune;
		result.PlusMPUse += B.PlusMPUse;
		result.PlusFixedMPUse += B.PlusFixedMPUse;
		result.crihit += B.crihit;
		result.MPR += B.MPR;
		// Flags only ever turn on here: a true in B sets the result, and a false in B keeps A's
		// value, which makes this a logical OR.
		if (B.Stun)
		{
			result.Stun = true;
		}
		if (B.Vanish)
		{
			result.Vanish = true;
		}
		if (B.PerfectDodge)
		{
			result.PerfectDodge = true;
		}
		if (B.Strength)
		{
			result.Strength = true;
		}
		if (B.Weak)
		{
			result.Weak = true;
		}
		if (B.PerfectShield)
		{
			result.PerfectShield = true;
		}
		if (B.HitMaximum)
		{
			result.HitMaximum = true;
		}
		if (B.invincibility)
		{
			result.invincibility = true;
		}
		if (B.IgnoreTaunt_EnemySelf)
		{
			result.IgnoreTaunt_EnemySelf = true;
		}
		if (B.IgnoreTaunt)
		{
			result.IgnoreTaunt = true;
		}
		return result;
	}

	/// <summary>
	/// Mirrors + for numbers only and touches no flag, so (A + B) - B restores A's numbers, up to
	/// float rounding, but keeps any flag that B turned on.
	/// </summary>
	public static Stat operator -(Stat A, Stat B)
	{
		Stat result = A;
		result.maxhp -= B.maxhp;
		result.atk -= B.atk;
		result.def -= B.def;
		result.cri -= B.cri;
		result.dod -= B.dod;
		result.hit -= B.hit;
		result.reg -= B.reg;
		result.spd -= B.spd;
		result.CRIGetDMG -= B.CRIGetDMG;
		result.PlusCriDmg -= B.PlusCriDmg;
		result.PlusCriHeal -= B.PlusCriHeal;
		result.HEALTaken -= B.HEALTaken;
		result.AggroPer -= B.AggroPer;
		result.Penetration -= B.Penetration;
		result.DMGTaken -= B.DMGTaken;
		result.RES_CC -= B.RES_CC;
		result.RES_DEBUFF -= B.RES_DEBUFF;
		result.RES_DOT -= B.RES_DOT;
		result.HIT_CC -= B.HIT_CC;
		result.HIT_DEBUFF -= B.HIT_DEBUFF;
		result.HIT_DOT -= B.HIT_DOT;
		result.PlusDraw -= B.PlusDraw;
		result.PlusDiscard -= B.PlusDiscard;
		result.DeadImmune -= B.DeadImmune;
		result.PlusMPUse -= B.PlusMPUse;
		result.PlusFixedMPUse -= B.PlusFixedMPUse;
		result.crihit -= B.crihit;
		result.MPR -= B.MPR;
		return result;
	}

	/// <summary>
	/// Num is converted to float and added to the chosen field; STATS values other than ATK, DEF,
	/// CRI, DOD, HIT and REG change nothing. Because Stat is a struct, calling this on a copy
	/// leaves the original unchanged.
	/// </summary>
	public void StatChange(STATS InputStat, int Num)
	{
		switch (InputStat)
		{
		case STATS.ATK:
			atk += (float)Num;
			break;
		case STATS.DEF:
			def += (float)Num;
			break;
		case STATS.CRI:
			cri += (float)Num;
			break;
		case STATS.DOD:
			dod += (float)Num;
			break;
		case STATS.HIT:
			hit += (float)Num;
			break;
		case STATS.REG:
			reg += (float)Num;
			break;
		}
	}
}
