/*
 * Cleansing effects on each hit target. Extended_Herb removes DOT-tagged buffs, and
 * Extended_Antidote removes DOT, Debuff and CrowdControl ones. Both skip buffs marked CantDisable.
 */
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class Extended_Herb : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        for (int i = 0; i < hit.Buffs.Count; i++)
        {
            // Only the DOT tag counts here; debuff and crowd-control buffs stay.
            if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
                if (hit.Buffs[i].CantDisable == false)
                {
                    hit.Buffs[i].SelfDestroy();
                }
            }
        }
    }
}

public class Extended_Antidote : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        for (int i = 0; i < hit.Buffs.Count; i++)
        {
            // CantDisable is checked once before the tag is matched, so all three branches share
            // one guard; buffs with any other tag are kept.
            if (hit.Buffs[i].CantDisable == false)
            {
                if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                {
                    hit.Buffs[i].SelfDestroy();
                }
                else if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
                {
                    hit.Buffs[i].SelfDestroy();
                }

                else if (hit.Buffs[i].BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
                {
                    hit.Buffs[i].SelfDestroy();
                }
            }
        }
    }
}
