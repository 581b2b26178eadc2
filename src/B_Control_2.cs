/*
 * Taunt buff that redirects any skill its holder aims at the opposite side so that Usestate_L is
 * the only target.
 */
using System.Collections.Generic;
using UnityEngine;

public class B_Control_2 : B_Taunt, IP_Awake, IP_SkillUse_User
{
    public override void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (Targets[0].Info.Ally != BChar.Info.Ally)
        {
            Targets.Clear();
            Targets.Add(Usestate_L);
        }
        base.SkillUse(SkillD, Targets);
    }
}
