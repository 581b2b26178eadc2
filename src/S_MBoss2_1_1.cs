/*
 * Skill extension whose AI target is the FirstBuff character of the caster's Buff_B_MBoss2_1_P
 * passive, or null if there is none. Against a target with the Buff_B_Mboss2_1_P2 mark, the skill
 * gets 110 crit, and on difficulty 2 also 300 HIT_CC.
 */
using System.Collections.Generic;
using UnityEngine;

//비무장한 야수 스킬 1
public class S_MBoss2_1_1 : Skill_Extended, IP_TargetAI
{
    public S_MBoss2_1_1() : base()
    {
    }


    public override void Init()
    {
        base.Init();
        PlusSkillStat.cri = 0;
        PlusSkillStat.HIT_CC = 0;
    }


    public List<BattleChar> TargetAI(BattleEnemy MyBchar)
    {
        List<BattleChar> templist = new List<BattleChar>();
        B_MBoss2_1_P b_MBoss2_1_P = BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_P) as B_MBoss2_1_P;
        if(b_MBoss2_1_P.FirstBuff != null)
        {
            templist.Add(b_MBoss2_1_P.FirstBuff);
        }
        else
        {
            return null;
        }
        return templist;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Reset first, so bonuses from a previous use do not carry over.
        PlusSkillStat.cri = 0;
        PlusSkillStat.HIT_CC = 0;
        if (Targets[0].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
        {
            PlusSkillStat.cri = 110;
            if (SaveManager.Difficalty==2)
            {
                PlusSkillStat.HIT_CC = 300;
            }
        }
    }
}
