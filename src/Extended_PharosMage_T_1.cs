/*
 * When the skill hits a character, collects that character's own skills from its team's skill
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class Extended_PharosMage_T_1 : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        List<Skill> skills = new List<Skill>();
        foreach (var item in hit.MyTeam.Skills)
        {
            if (item.Master == hit)
            {
                skills.Add(item);
            }
        }
        if(skills.Count != 0)
        {
        }
    }
}
