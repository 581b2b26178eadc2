/*
 * Buff that lowers its holder's AggroPer by 130 while held.
 */
using UnityEngine;

public class B_Control_3 : Buff
{
    public override void Init()
    {
        base.Init();

        PlusStat.AggroPer = -130;
    }
}
