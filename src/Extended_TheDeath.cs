/*
 * Deals 9999 damage from the battle's dummy character to each non-boss enemy hit; allies and
 * bosses take nothing from this effect.
 */
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class Extended_TheDeath : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (hit is BattleEnemy)
        {
            BattleEnemy be = (hit as BattleEnemy);
            if(be.Boss == false)
            {
                be.Damage(BattleSystem.instance.DummyChar, 9999, false, true, false, 0, false, false);
            }
        }
    }
}
