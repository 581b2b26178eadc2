/*
 * Buff whose setup only runs the base Init, with no stat changes of its own.
 */
using UnityEngine;

public class TheLight_P_0_1 : Buff
{
    public override void Init()
    {
        base.Init();
    }
}
