using UnityEngine;

//적 최종 보스
public class P_S2_MainBoss_Right : P_S2_MainBoss_Handbuffs
{
    /// <summary>
    /// Tags the right hand so P_S2_MainBoss_0 can find it by buff type.
    /// </summary>
    public P_S2_MainBoss_Right() : base()
    {
    }

}
