/*
 * On each hit target, destroys every buff tagged Debuff or CrowdControl unless it is marked
 * CantDisable.
 */
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class Extended_SodaWater : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        // Buffs with other tags, such as DOT, are left untouched; the tag and CantDisable are
        // checked per buff.
        for (int i = 0; i < hit.Buffs.Count; i++)
        {
            if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
            {
                if (hit.Buffs[i].CantDisable == false)
                {
                    hit.Buffs[i].SelfDestroy();
                }
            }
            else if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
            {
                if (hit.Buffs[i].CantDisable == false)
                {
                    hit.Buffs[i].SelfDestroy();
                }
            }
        }
    }
}
