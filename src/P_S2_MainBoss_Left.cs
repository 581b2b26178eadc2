using UnityEngine;

//적 최종 보스
public class P_S2_MainBoss_Left : P_S2_MainBoss_Handbuffs
{
    /// <summary>
    /// Tags the left hand so P_S2_MainBoss_0 can find it by buff type.
    /// </summary>
    public P_S2_MainBoss_Left() : base()
    {
    }

}
