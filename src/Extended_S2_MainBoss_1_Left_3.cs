/*
 * Special attack for the left slot of the paired boss. It targets living allies in party slots 0
 * and 1. When used, it builds the right half's matching skill, gives that enemy the targets from
 * the skill's Special_Target and makes it act. It also gives a random enemy the counter buff. Each
 * hit from this skill adds the right-side debuff.
 */
using DarkTonic.MasterAudio;
using System;
using System.Collections.Generic;
using UnityEngine;

//토마스 스킬 3
public class Extended_S2_MainBoss_1_Left_3 : Skill_Extended
{
    public Extended_S2_MainBoss_1_Left_3() : base()
    {
    }

    public override List<BattleChar> Special_Target()
    {
        List<BattleChar> temp = new List<BattleChar>();
        // Only slots 0 and 1 are checked and dead characters are skipped, so the list can be
        // empty.
        for (int i = 0; i < 2; i++)
        {
            if (BattleSystem.instance.AllyTeam.Chars[i].IsDead.Equals(false))
            {
                temp.Add(BattleSystem.instance.AllyTeam.Chars[i]);
            }
        }
        return temp;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Skill RightSkill = null;
        BattleEnemy BE = new BattleEnemy();
        foreach (var item in BattleSystem.instance.EnemyList)
        {
            if (item.Info.KeyData== GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_1)
            {
                BE = item;
                RightSkill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_S2_Mainboss_1_Right_3, item, item.MyTeam);
                break;
            }
        }
        if (RightSkill!=null)
        {
            // Each extension with a non-null Special_Target overwrites SaveTarget, so the last one
            // wins.
            foreach (var extend in RightSkill.AllExtendeds)
            {
                if (extend.Special_Target()!=null)
                {
                    BE.SaveTarget = extend.Special_Target();
                }
            }
            BE.SelectedSkill = RightSkill;
            // The counter buff goes to a random entry of EnemyList, which may be either half.
            BattleSystem.instance.EnemyList.Random().BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_S2_MainBoss_1_0, BChar, false, 0, false, -1, false);
            // The right half acts with the prepared skill and targets as part of this skill's use.
            BE.UseSkill();
        }
    }
    
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        base.AttackEffectSingle(hit, SP, DMG, Heal);
        hit.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_RightDebuf, BChar, false, 0, false, -1, false);
    }
}
