/*
 * Each hit schedules two follow-up hits through DelayInputAfter. Each follow-up is a temporary
 * S_Public_37_0 skill whose base damage equals the damage just dealt, with 100 penetration. It is
 * forced onto the original target, or onto a random living enemy if that target is gone or dead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_Public_37 : Skill_Extended
{
	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc);
	}

	public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
	{
		base.AttackEffectSingle(hit, SP, DMG, Heal);
		BattleSystem.DelayInputAfter(this.PlusHit(hit, DMG));
		BattleSystem.DelayInputAfter(this.PlusHit(hit, DMG));
	}

	public IEnumerator PlusHit(BattleChar TempChar, int DMG)
	{
		Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_Public_37_0, this.BChar, this.BChar.MyTeam);
		// A bare extension marks the temporary skill as damaging and gives it full penetration.
		Skill_Extended Temp = new Skill_Extended();
		Temp.IsDamage = true;
		Temp.PlusSkillStat.Penetration = 100f;
		// For example, a hit dealing 30 is followed by two hits with 30 base damage.
		Tempskill.MySkill.Effect_Target.DMG_Base = DMG;
		Tempskill.ExtendedAdd(Temp);
		// Ally-targeting skills pass on their target type so the follow-up can be forced onto an
		// ally.
		if (this.MySkill.MySkill.Target.Key == GDEItemKeys.s_targettype_ally)
		{
			Tempskill.MySkill.Target = this.MySkill.MySkill.Target;
		}
		if (TempChar != null && !TempChar.IsDead)
		{
			yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.ForceAction(Tempskill, TempChar, false, false, false, null));
		}
		else if (BattleSystem.instance.EnemyTeam.AliveChars.Count != 0)
		{
			yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.ForceAction(Tempskill, BattleSystem.instance.EnemyTeam.AliveChars.Random<BattleChar>(), false, false, false, null));
		}
		yield break;
	}
}
