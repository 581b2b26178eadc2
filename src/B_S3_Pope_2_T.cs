using UnityEngine;

//적 군단장 세 번째 페이지 - 조안나
public class B_S3_Pope_2_T : Buff
{
    public B_S3_Pope_2_T() : base()
    {
    }

    public override void Init()
    {
        base.Init();
        // Lowers both healing and damage by 25 percent while this buff is on the character.
        PlusPerStat.Heal = -25;
        PlusPerStat.Damage = -25;
    }
}
