/*
 * Lowers dod by 5 per stack, for example to -15 at three stacks.
 */
using UnityEngine;

public class B_Statue1_T_1 : Buff
{
    public override void Init()
    {
        PlusStat.dod = -5 * StackNum;
        base.Init();
    }
    public override void TurnUpdate()
    {
        base.TurnUpdate();
    }
}
