/*
 * Skill extension with an empty per-target hit effect.
 */
using UnityEngine;

public class Extended_Javelin : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
    }
}
