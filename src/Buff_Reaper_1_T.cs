/*
 * Per stack, lowers dod by 2 and raises crihit by 5.
 */
using UnityEngine;

public class Buff_Reaper_1_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.dod = -2 * StackNum;
        PlusStat.crihit = 5 * StackNum;
    }
}
