/*
 * Counts the team's skill uses since this skill was last used and lowers its AP by that count on
 * each FixedUpdate. Using the skill resets the count to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class Extended_Azar_5 : Skill_Extended, IP_SkillUse_Team
{
    public int UseNum;

    public override void Init()
    {
        base.Init();
        UseNum = 0;
    }
    public override void FixedUpdate()
    {
        APChange = -UseNum;
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        UseNum = 0;
    }
    public void SkillUseTeam(Skill skill)
    {
        // Counted uses: skills without NotCount at AP 1 or less, or NotCount skills at AP 0 or
        // less. A NotCount skill at AP 1 is not counted.
        if (skill.NotCount == false && skill.AP <= 1)
        {
            UseNum++;
        }
        else if(skill.AP <= 0)
        {
            UseNum++;
        }
    }
}
