/*
 * On hit, a non-boss enemy takes damage equal to its current HP from the battle's dummy character.
 * Allies and bosses are untouched.
 */
using UnityEngine;

public class ITS_TheDevil : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if(hit is BattleEnemy)
        {
            BattleEnemy t = hit as BattleEnemy;

            if(!t.Boss)
            {
                BattleEnemy TH = t;
                TH.Damage(TH.BattleInfo.DummyChar, TH.Info.Hp, false, true, true, 0, false, false);

            }

        }
    }
}
