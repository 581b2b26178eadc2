/*
 * Debuff lowering defense and dodge by 15 per stack, e.g. -30 each at 2 stacks.
 */
using UnityEngine;

public class TheLight_1_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.def = -15 * StackNum;
        PlusStat.dod = -15 * StackNum;

    }
}
