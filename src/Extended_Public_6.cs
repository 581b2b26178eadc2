/*
 * Each damaging non-basic skill the team uses cuts this skill's cost change by 1 (two uses give
 * -2). Using this skill resets it to 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Public_6 : Skill_Extended, IP_SkillUse_Team
{

    public void SkillUseTeam(Skill skill)
    {
        if (skill.IsDamage && skill.BasicSkill == false)
        {
            APChange--;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        APChange = 0;
    }
}
