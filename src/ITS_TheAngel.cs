/*
 * Skill extension whose per-hit hook only tests whether the target is an ally.
 */
using UnityEngine;

public class ITS_TheAngel : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if(hit is BattleAlly)
        {
            BattleAlly t = hit as BattleAlly;
        }
    }
}
