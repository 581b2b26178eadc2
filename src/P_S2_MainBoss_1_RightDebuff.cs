/*
 * Debuff that raises the holder's PlusMPUse by 2 per stack, shown as "&a"; for example, 3 stacks
 * give 6.
 */
using System;
using UnityEngine;

//적 마지막 보스 첫 페이지 - 토마스
public class P_S2_MainBoss_1_RightDebuff : Buff
{
    public P_S2_MainBoss_1_RightDebuff() : base()
    {
    }
    public override void BuffStat()
    {
        base.BuffStat();
    }

    public override void Init()
    {
        PlusStat.PlusMPUse = StackNum * 2;
        
        base.Init();
    }

    public override string DescExtended()
    {
        return (base.DescExtended().Replace("&a", (StackNum * 2).ToString()));
    }

}
