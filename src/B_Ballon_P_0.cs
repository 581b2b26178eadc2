/*
 * Adds 15 def, and removes itself once the character in Usestate_L is dead.
 */
using UnityEngine;

public class B_Ballon_P_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.def = 15;
    }
    public override void FixedUpdate()
    {
        if (Usestate_L.IsDead)
        {
            SelfDestroy();
        }
    }
}
