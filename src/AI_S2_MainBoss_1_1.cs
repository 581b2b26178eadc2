/*
 * Right half of the paired boss, which makes no choice of its own and reads LeftAI.PT on every
 * call. It uses the same skill slot as the left half and picks no skill while PT is 3. In pattern
 * 0 it reuses the left half's saved targets while the first of them is alive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//Ai 릴라,리치 마지막 보스 첫 페이지
public class AI_S2_MainBoss_1_1 : AI
{
    public AI_S2_MainBoss_1_1() : base()
    {
    }

    public AI_S2_MainBoss_1_0 LeftAI
    {
        get
        {
            foreach (BattleEnemy item in BattleSystem.instance.EnemyList)
            {
                if (item.Info.KeyData == GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_1_0)
                {
                    return item.Ai as AI_S2_MainBoss_1_0;
                }
            }
            return null;
        }
    }

    public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        // During pattern 3 it clears its own Rest buff and reports speed 0, matching the left
        // half.
        if (LeftAI.PT==3)
        {
            if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Common_Rest))
            {
                BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Common_Rest).SelfDestroy();
            }
            return 0;
        }
        return base.SpeedChange(skill, ActionCount, OriginSpeed);
    }

    public override Skill SkillSelect(int ActionCount)
    {
        if (LeftAI.PT==3)
        {
            return null;
        }
        return BChar.Skills[LeftAI.PT];
    }

    public override List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        // Falls back to default targeting once the first shared target has died.
        if (LeftAI.PT==0&&LeftAI.PT0Target[0].IsDead.Equals(false))
        {
            return LeftAI.PT0Target;
        }
        return base.TargetSelect(SelectedSkill);
    }
}
