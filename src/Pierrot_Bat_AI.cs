/*
 * Bat AI. Until some ally carries the Bat_0_T mark, it flips a coin between Skills[0] and
 * Skills[1]. Once an ally is marked, it uses Skills[2] if the bat lacks its Bat_2_S buff,
 * otherwise Skills[1].
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;


public class Pierrot_Bat_AI : AI
{

    public override Skill SkillSelect(int ActionCount)
    {
        var Ae = false;
        foreach (var VARIABLE in BattleSystem.instance.AllyList)
        {
            if (VARIABLE.BuffFind(GDEItemKeys.Buff_B_Pierrot_Bat_0_T, false))
            {
                Ae = true;
            }
        }
        if(!Ae)
        {
            if (Random.Range(0, 2) == 0)
            {
                return BChar.Skills[0];
            }
            else
            {
                return BChar.Skills[1];
            }
           
        }
        else if (!BChar.BuffFind(GDEItemKeys.Buff_B_Pierrot_Bat_2_S, false))
        {
            return BChar.Skills[2];
         }
        else
        {
            return BChar.Skills[1];
        }
        
    }
}
