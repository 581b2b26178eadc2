/*
 * Debuff cutting attack by half the character's Info attack stat, e.g. 14 gives -7.
 */
using UnityEngine;

public class B_Exhaust : Buff
{
    public override void Init()
    {
        PlusStat.atk -= BChar.Info.get_stat.atk / 2f;
        base.Init();
    }
}
