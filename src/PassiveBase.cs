using System;

/// <summary>
/// Base of every passive script: character passives (Passive_Char and through it buffs, skill
/// extensions and equipment scripts) and relic scripts (PItem). PlusStat and PlusPerStat are
/// the bonuses the script gives while it is active; the owner adds them into its stats.
/// OnePassive marks a script whose hooks react only to its own owner.
/// </summary>
public class PassiveBase
{
	public Stat PlusStat;

	public PerStat PlusPerStat;

	public bool OnePassive;

	public virtual void Init()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void TurnUpdate()
	{
	}

	/// <summary>
	/// Tooltip lines for the bonuses this script gives, one line per stat.
	/// </summary>
	public virtual string DescInit()
	{
		return Misc.StatString(PlusStat, PlusPerStat);
	}

	/// <summary>
	/// Lets a script fill placeholders in its data description.
	/// </summary>
	public virtual string DescExtended(string desc)
	{
		return desc;
	}

	public static Skill_Extended DataToExtended(string key)
	{
		return Skill_Extended.DataToExtended(key);
	}
}
