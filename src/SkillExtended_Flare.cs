/*
 * Extended_Flare's hit effect and B_Flare's Init are both empty.
 */
using UnityEngine;

public class Extended_Flare : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
    }
}
public class B_Flare : Buff
{
    public override void Init()
    {

    }
}
