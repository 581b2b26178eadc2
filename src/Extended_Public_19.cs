/*
 * On use, raises the team's party barrier by 6 + (3 × level − 1), e.g. 11 at level 2. The
 * description fills &a from the level.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Public_19 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.MyTeam.partybarrier.BarrierHP += 6 + (3 * BChar.Info.LV - 1);
    }

    public override string DescExtended(string desc)
    {
        return desc.Replace("&a", (6 + 3 * MyChar.LV).ToString());
    }
}
