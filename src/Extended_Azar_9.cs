/*
 * On use, calls Azar_Ex_0.Add with the user on every ally-team skill except this one.
 */
using UnityEngine;
using GameDataEditor;

public class Extended_Azar_9 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
        {
            if (skill != MySkill)
            {
                Azar_Ex_0.Add(skill, BChar);
            }
        }
    }
}
