/*
 * Debuff that lowers defense by 25 before running the base setup.
 */
using UnityEngine;

public class B_BrokenArmor : Buff
{
    public override void Init()
    {
        PlusStat.def = -25;
        base.Init();
    }
}
