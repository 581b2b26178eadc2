/*
 * Adds 15 to PlusPerStat.Damage, and removes itself once the character in Usestate_L is dead.
 */
using UnityEngine;

public class B_HealBallon_P_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 15;
    }
    public override void FixedUpdate()
    {
        if (Usestate_L.IsDead)
        {
            SelfDestroy();
        }
    }
}
