/*
 * On use, runs the base handling, then puts B_Control_P on the first target and B_Control_11_T on
 * every living member of the user's team.
 */
using System.Collections.Generic;
using UnityEngine;

public class S_Control_11 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        Targets[0].BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Control_P, BChar, false);
        foreach (BattleChar target in BChar.MyTeam.AliveChars)
        {
            target.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Control_11_T, BChar, false);
        }
    }
}
