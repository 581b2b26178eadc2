using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// When its skill is used from hand and not for free, this removes the skill from
/// MyMainEx.TeamSkill and schedules the first remaining entry. MyMainEx has to be set before the
/// skill is used.
/// </summary>
public class SkillExtended_MBoss2_1_1 : Skill_Extended
{
    public SkillExtended_MBoss2_1_0 MyMainEx;
    public override void SkillUseHandNotFree()
    {
        MyMainEx.TeamSkill.Remove(MySkill);
        if(MyMainEx.TeamSkill.Count != 0)
        {
            var skill = MyMainEx.TeamSkill[0];
            BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(skill.Master, skill, false, false, false));
        }        
    }
}
