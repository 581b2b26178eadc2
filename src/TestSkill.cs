/*
 * Skill extension that also takes hit and attack-effect callbacks. Each of its three methods only
 * creates an empty local list and returns.
 */
using System.Collections.Generic;
using UnityEngine;
public class TestSkill : Skill_Extended, IP_Hit,IP_SkillUse_Target
{
    public TestSkill() { }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<BattleChar> Enemy = new List<BattleChar>();
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        List<BattleChar> Targets = new List<BattleChar>();
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        List<BattleChar> Targets = new List<BattleChar>();
    }
}
