/*
 * Buff raising crihit by 10 per stack, e.g. 30 at 3 stacks.
 */
using UnityEngine;

public class TheLight_2_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.crihit = 10 * StackNum;
    }
}
