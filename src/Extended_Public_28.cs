/*
 * Turns a heal into an attack against enemies. When the first target is not an ally, the skill
 * deals damage equal to 1.3 times its target heal, and a Heal percent of -99999 cancels the
 * healing. Otherwise it stays a plain heal.
 */
using System.Collections.Generic;

public class Extended_Public_28 : Skill_Extended
{
	public override void Init()
	{
		this.IsDamage = false;
		this.SkillBasePlus.Target_BaseDMG = 0;
		this.PlusSkillPerStat.Heal = 0;
	}

	public override void HandInit()
	{
		base.HandInit();
		this.IsDamage = true;
		this.SkillBasePlus.Target_BaseDMG = 0;
		this.PlusSkillPerStat.Heal = 0;
		// The hand preview shows the damage form; for example, TargetHeal 20 gives (int)26.0 = 26
		// base damage.
		this.SkillBasePlusPreview.Target_BaseDMG = (int)((float)this.MySkill.TargetHeal * 1.3f);
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		// Resetting first keeps an earlier enemy use from leaving damage settings on a later ally
		// use.
		this.IsDamage = false;
		this.SkillBasePlus.Target_BaseDMG = 0;
		this.PlusSkillPerStat.Heal = 0;
		if (!Targets[0].Info.Ally)
		{
			this.IsDamage = true;
			this.SkillBasePlus.Target_BaseDMG = (int)((float)SkillD.TargetHeal * 1.3f);
			this.PlusSkillPerStat.Heal = -99999;
		}
	}
}
