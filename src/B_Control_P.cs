/*
 * Stacking mark whose dod penalty is 4 per stack, so 3 stacks give -12. Each skill its holder uses
 * calls SelfStackDestroy. UnknownTarget just returns the UnknownTarget flag of the given skill
 * data.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class B_Control_P : Buff, IP_SkillUse_User
{
    public override void BuffStat()
    {
        base.BuffStat();

        PlusStat.dod = -4 * StackNum;
    }
    public override void Init()
    {
        base.Init();
    }

    public static bool UnknownTarget(GDESkillData skilldata)
    {
        if (skilldata.UnknownTarget)
        {
            return true;
        }
        return false;
    }

    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        SelfStackDestroy();
    }
}
