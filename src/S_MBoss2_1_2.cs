/*
 * On difficulty 2, moves the Buff_B_Mboss2_1_P2 mark to the next living ally and keeps its stack
 * count. On other difficulties it does nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//비무장한 야수 스킬 2
public class S_MBoss2_1_2 : Skill_Extended
{
    public S_MBoss2_1_2() : base()
    {
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (SaveManager.Difficalty == 2)
        {
            int num = 0;
            int stackNum = 1;
            // Only the first marked ally counts; its index and stacks are recorded before the buff
            // is removed.
            for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars.Count; i++)
            {
                if (BattleSystem.instance.AllyTeam.AliveChars[i].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
                {
                    num = i;
                    stackNum = BattleSystem.instance.AllyTeam.AliveChars[i].BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2).StackNum;
                    BattleSystem.instance.AllyTeam.AliveChars[i].BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2).SelfDestroy();
                    break;
                }
            }
            // Moves to the next index and wraps around. Example: with 4 allies alive and the mark
            // on index 3, num becomes 4 and wraps to 0. With no mark found, ally 1 gets one stack,
            // or ally 0 if only one ally is alive.
            num++;
            if (BattleSystem.instance.AllyTeam.AliveChars.Count <= num)
            {
                num = 0;
            }
            // Adds the buff once per recorded stack to rebuild the count.
            for (int i = stackNum; 0 < i; i--)
            {
                BattleSystem.instance.AllyTeam.AliveChars[num].BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2, BChar, false, 0, false, -1, false);
            }
        }
        
    }
}
