/*
 * Defense buff for a boss body tied to two hand enemies. Each FixedUpdate finds the hands' passive
 * buffs and caches them. It sets defense to 80 while at least one hand is intact and to 0 once
 * both are Broken. Until both hands are found, defense is left unchanged.
 */
using UnityEngine;

//적 최종 보스
public class P_S2_MainBoss_0 : Buff
{
    public P_S2_MainBoss_Left Lefthand;

    public P_S2_MainBoss_Right Righthand;

    public P_S2_MainBoss_0() : base()
    {
    }

    public override void Init()
    {
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (HandCheck())
        {
            if (Lefthand.Broken && Righthand.Broken)
            {
                PlusStat.def = 0;
            }
            else
            {
                PlusStat.def = 80;
            }
        }
    }

    public bool HandCheck()
    {
        // Searches only while a reference is missing; later calls reuse the cached buffs.
        if (Lefthand == null|| Righthand==null)
        {
            foreach (var item in BattleSystem.instance.EnemyList)
            {
                if (item.Info.KeyData == GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_0_Left)
                {
                    Lefthand = item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_MainBoss_0_Left_P) as P_S2_MainBoss_Left;
                }
                if (item.Info.KeyData == GameDataEditor.GDEItemKeys.Enemy_S2_MainBoss_0_Right)
                {
                    Righthand = item.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_S2_MainBoss_0_Right_P) as P_S2_MainBoss_Right;
                }
            }
        }
        // If either hand enemy or its passive is absent, FixedUpdate skips the defense update.
        if (Lefthand == null || Righthand==null)
        {
            return false;
        }
        return true;
    }
}
