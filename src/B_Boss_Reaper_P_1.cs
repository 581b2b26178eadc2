/*
 * Adds 20 HIT_DOT per stack, and writes StackNum times 50 in place of "a&" in its description.
 */
using UnityEngine;

public class B_Boss_Reaper_P_1 : Buff
{
    public override string DescExtended()
    {
        return base.DescExtended().Replace("a&",(StackNum * 50).ToString());
    }
    public override void Init()
    {
        base.Init();
        PlusStat.HIT_DOT = 20 * StackNum;
    }
}
