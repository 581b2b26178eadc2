/*
 * Shared-HP link for the two boss halves: when a tracked HP changes, every other enemy carrying
 * either half's passive takes the same HP value and dies at 0.
 */
using System;
using UnityEngine;

//적 마지막 보스 첫 페이지 - 릴라,리치
public class P_S2_MainBoss_1 : Buff, IP_HPChange
{
    public P_S2_MainBoss_1() : base()
    {
    }

    public override void Init()
    {
        base.Init();
    }

    public void HPChange(BattleChar Char, bool Healed)
    {
        foreach (BattleEnemy item in BChar.BattleInfo.EnemyList)
        {
            if (item != Char)
            {
                if (item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_S2_MainBoss_1_Left_P)|| item.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_S2_MainBoss_1_Right_P))
                {
                    // Copies the value, not the change: if the changed character drops to 120, the
                    // other half is set to 120.
                    item.Info.Hp = Char.HP;
                    // Dead is called only when the copied HP is exactly 0.
                    if (item.Info.Hp==0)
                    {
                        item.Dead();
                    }
                }
            }
        }
    }
}
