/*
 * When the holder uses a skill whose first target carries Buff_B_Pierrot_Bat_0_T, this grants 40
 * PlusPerStat.Damage and 10 hit. Both bonuses last until the next player turn resets them to 0.
 */
using System.Collections.Generic;
using UnityEngine;
public class B_Pierrot_Bat_2_S : Buff, IP_PlayerTurn, IP_SkillUse_User
{


    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (Targets[0].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Pierrot_Bat_0_T))
        {
            PlusPerStat.Damage = 40;
            PlusStat.hit = 10;
        }
    }
    public void Turn()
    {
        PlusPerStat.Damage = 0;
        PlusStat.hit = 0;
    }
}
