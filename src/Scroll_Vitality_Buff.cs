/*
 * On the player turn, once per stack, queues a random use of a random skill picked from a filtered
 * list, then removes itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using Photon.Pun;
using DG.Tweening;
public class Scroll_Vitality_Buff : Buff, IP_PlayerTurn
{
    public void Turn()
    {
        for(int i = 0; i < StackNum; i++)
        {
            // The candidate list is rebuilt on every stack iteration, so a StackNum of 2 runs the
            // filter twice and queues two picks.
            var Skils = new List<GDESkillData>();
            foreach(var a in PlayData.ALLSKILLLIST)
            {
                if(a.User == "Lucy" && !a.NoDrop)
                {
                    Skils.Add(a);//Lucy Skill populate
                }
            }
            BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(BattleSystem.instance.AllyTeam.LucyChar, Skill.TempSkill(Skils.Random().KeyID, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam)));
        }
        SelfDestroy();
    }
}
