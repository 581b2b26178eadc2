/*
 * Buff that adds 20 crihit and ties CRIGetDMG to the holder's RES_CC.
 */
using UnityEngine;

public class B_Control_8 : Buff
{
    public override void Init()
    {
        base.Init();

        PlusStat.crihit = 20;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Truncated to int and then capped at 150: RES_CC 42.8 gives 42, and 172 gives 150.
        PlusStat.CRIGetDMG = (int)BChar.GetStat.RES_CC;
        if (PlusStat.CRIGetDMG >= 150)
        {
            PlusStat.CRIGetDMG = 150;
        }
    }
}
