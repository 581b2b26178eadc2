/*
 * Buff that raises its holder's MaxHP by 80 through PlusPerStat.
 */
using UnityEngine;

public class B_Control_9 : Buff
{
    public override void Init()
    {
        base.Init();

        PlusPerStat.MaxHP = 80;
    }
}
