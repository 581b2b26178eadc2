/*
 * On use, each living enemy with B_Control_P gets Buff_B_Common_Rest, with 200 minus the user's
 * HIT_CC, truncated, as the last argument; then its B_Control_P is removed. HIT_CC 35.5 gives 164.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class S_Control_7 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        foreach (BattleChar target in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            if (target.BuffFind(GDEItemKeys.Buff_B_Control_P, false))
            {
                target.BuffAdd(GDEItemKeys.Buff_B_Common_Rest, BChar, false, (int)(200 - BChar.GetStat.HIT_CC));
                target.BuffRemove(GDEItemKeys.Buff_B_Control_P, false);
            }
        }
    }
}
