/*
 * Gives three dodge per stack, capped at five, so two stacks yield five.
 */
using UnityEngine;

public class B_HerbBuff : Buff
{
    public override void Init()
    {
        PlusStat.dod = StackNum * 3;
        if (PlusStat.dod >= 5)
            PlusStat.dod = 5;
        base.Init();
    }

}
