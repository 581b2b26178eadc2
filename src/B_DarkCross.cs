/*
 * Lets the holder ignore taunt until they spend a non-free skill whose first target is on the
 * enemy side, which removes the buff.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using Map;

public class B_DarkCross : Buff, IP_SkillUse_User
{
    public override void Init()
    {
        base.Init();
        PlusStat.IgnoreTaunt = true;
    }
    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (!SkillD.FreeUse)
        {
            if (!Targets[0].Info.Ally)
                SelfDestroy();
        }
    }
}
