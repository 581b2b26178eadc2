/*
 * Recomputed every frame: PlusDamageTick is 10 while the holder also carries Buff_B_Mboss2_1_P2,
 * and 0 otherwise.
 */
using UnityEngine;
public class B_Mboss2_1_P3 : Buff
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        PlusDamageTick = 0;
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2))
        {
            PlusDamageTick = 10;
        }
    }
}
