/*
 * On use, adds a temporary Public_5_0 skill owned by the user to the ally team's skills.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_Public_5 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {

        Skill temp = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Public_5_0, BChar, BChar.MyTeam);

        BattleSystem.instance.AllyTeam.Add(temp, true);


    }
}
