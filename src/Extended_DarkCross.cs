/*
 * Gives every same-side target hit by the skill the B_DarkCross buff, with the owner as its user.
 */
using Map;
using UnityEngine;
using GameDataEditor;

public class Extended_DarkCross : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (hit.Info.Ally == BChar.Info.Ally)
        {
            hit.BuffAdd(GDEItemKeys.Buff_B_DarkCross, BChar);
        }
    }
}
