/*
 * Adds 1 spd, and removes itself once the character in Usestate_L is dead.
 */
using UnityEngine;

public class B_BoomBallon_P_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.spd = 1;
    }
    public override void FixedUpdate()
    {
        if (Usestate_L.IsDead)
        {
            SelfDestroy();
        }
    }
}
