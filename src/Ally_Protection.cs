/*
 * At battle start and on every turn update, this buff gives each other enemy
 * Buff_B_Pharos_Tanker_P_1, sourced from its own bearer. The BuffFind check skips enemies that
 * already hold that buff, so enemies added later get it on the next update and no one gets it
 * twice.
 */
using UnityEngine;
using GameDataEditor;

public class Ally_Protection : Buff, IP_BattleStart_Ones
{
    public Ally_Protection()
    {

    }

    public void BattleStart(BattleSystem Ins)
    {
        foreach (BattleEnemy be in BChar.BattleInfo.EnemyList)
        {
            if (be != BChar && !be.BuffFind(GDEItemKeys.Buff_B_Pharos_Tanker_P_1))
            {
                be.BuffAdd(GDEItemKeys.Buff_B_Pharos_Tanker_P_1, BChar);
            }
        }
    }

    public override void TurnUpdate()
    {
        foreach (BattleEnemy be in BChar.BattleInfo.EnemyList)
        {
            if (be != BChar && !be.BuffFind(GDEItemKeys.Buff_B_Pharos_Tanker_P_1))
            {
                be.BuffAdd(GDEItemKeys.Buff_B_Pharos_Tanker_P_1, BChar);
            }
        }
    }
}
