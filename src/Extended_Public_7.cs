/*
 * On use, adds 2 AP to the user's team.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Public_7 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BChar.MyTeam.AP += 2;
        
    }
}
