/*
 * Right-side counterpart of the special attack: it targets living allies in party slots 2 and 3
 * and adds the left-side debuff to each character it hits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//리치 스킬 3
public class Extended_S2_MainBoss_1_Right_3 : Skill_Extended
{
    public Extended_S2_MainBoss_1_Right_3() : base()
    {
    }

    public override List<BattleChar> Special_Target()
    {
        List<BattleChar> temp = new List<BattleChar>();
        for (int i = 2; i < 4; i++)
        {
            // The Count check lets smaller parties work, giving a shorter or empty list.
            if (i<BattleSystem.instance.AllyTeam.Chars.Count&&BattleSystem.instance.AllyTeam.Chars[i].IsDead.Equals(false))
            {
                temp.Add(BattleSystem.instance.AllyTeam.Chars[i]);
            }
        }
        return temp;
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        base.AttackEffectSingle(hit, SP, DMG, Heal);
        hit.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_LeftDebuff, BChar, false, 0, false, -1, false);
    }
}
