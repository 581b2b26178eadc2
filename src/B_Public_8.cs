/*
 * Buff applying a -60 percentage change to damage after the base setup.
 */
using UnityEngine;

public class B_Public_8 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = -60;

    }
}
