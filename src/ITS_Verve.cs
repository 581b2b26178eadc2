/*
 * Skill extension with an empty per-hit hook, so it adds no effect.
 */
using UnityEngine;

public class ITS_Verve : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
    }
}
