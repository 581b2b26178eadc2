using UnityEngine;
//적 비무장한 야수  비무장한 야수의 특성
public class B_MBoss2_1_1_T : Buff
{
    public B_MBoss2_1_1_T() : base()
    {
    }

    public override void Init()
    {
        base.Init();
        // Each stack lowers dodge by 5, so 4 stacks give -20.
        PlusStat.dod = -5 * StackNum;
    }
}
