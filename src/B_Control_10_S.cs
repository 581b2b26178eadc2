/*
 * Buff that keeps Buff_B_Control_10_T on every living enemy of its holder. Each FixedUpdate adds
 * it where missing, and when this buff is destroyed it strips that buff from the living enemies.
 */
using GameDataEditor;
using UnityEngine;

public class B_Control_10_S : Buff
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        foreach (BattleChar target in BChar.BattleInfo.EnemyTeam.AliveChars)
        {
            if (target.BuffFind(GDEItemKeys.Buff_B_Control_10_T) == false)
            {
                target.BuffAdd(GDEItemKeys.Buff_B_Control_10_T, BChar, false);
            }
        }
    }

    public override void SelfdestroyPlus()
    {
        foreach (BattleChar target in BChar.BattleInfo.EnemyTeam.AliveChars)
        {
            target.BuffRemove(GDEItemKeys.Buff_B_Control_10_T);
        }

        base.SelfdestroyPlus();
    }
}
