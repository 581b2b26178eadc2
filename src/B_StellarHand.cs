/*
 * Debuff lowering the holder's hit and cri by 5 each.
 */
using GameDataEditor;

public class B_StellarHand : Buff
{
    public override void BuffStat()
    {
        PlusStat.hit = -5;
        PlusStat.cri = -5;
        base.BuffStat();
    }
}
