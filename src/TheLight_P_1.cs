/*
 * Boss passive that drives the TheLight fight, queuing an opening line at battle start. At each
 * player turn it makes sure some ally carries the TheLight_P_0 buff and spawns one cross enemy
 * into the first of four slots that is empty or dead. The first such turn also queues a one-time
 * dialogue. When the boss dies, a closing line is queued for a Priest ally if one is present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class TheLight_P_1 : Buff, IP_PlayerTurn, IP_TurnEnd, IP_BattleStart_Ones, IP_Dead
{
    /// <summary>
    /// Slot references for the four cross positions; a null or dead entry marks the slot as free
    /// for the next spawn.
    /// </summary>
    public BattleEnemy Cross1Main;
    public BattleEnemy Cross2Main;
    public BattleEnemy Cross3Main;
    public BattleEnemy Cross4Main;

    /// <summary>
    /// Set on the first player turn so Start1 is queued only once.
    /// </summary>
    bool stigmatext = false;

    public void BattleStart(BattleSystem Ins)
    {
        BattleSystem.DelayInput(Start());
    }

    public IEnumerator Start()
    {
        yield return BattleText.InstBattleText_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_0).Name);
        yield break;
    }

    public IEnumerator DEAD()
    {
        // Only a Priest ally speaks; without one, the coroutine ends silently.
        BattleAlly Press = BChar.BattleInfo.AllyList.Find((BattleAlly a) => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Priest);

        if(Press != null)
        {
            yield return BattleText.InstBattleTextAlly_Co(Press, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_PresselEnd).Name);
            yield return new WaitForSecondsRealtime(1f);
        }

        yield break;
    }
    public IEnumerator Start1()
    {
        yield return BattleText.InstBattleText_Co(BChar, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_1).Name);

        BattleAlly phoenix = BChar.BattleInfo.AllyList.Find((BattleAlly a) => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Phoenix);
        if (phoenix != null)
        {
            yield return BattleText.InstBattleTextAlly_Co(phoenix, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_TheLight_1_Phoenix).Name);
            yield return new WaitForSecondsRealtime(1f);
        }

        yield break;
    }



    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
        public void Turn()
    {
        bool flag = false;

        foreach (BattleAlly flag2 in BattleSystem.instance.AllyList)
        {
            if (flag2.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0))
            {
                flag = true;
            }
        }
        if (!flag)
        {
            // The random pick covers the whole ally list, with this boss as the buff's source.
            BattleSystem.instance.AllyList.Random().BuffAdd(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0, this.BChar);
        }
        // The else-if chain fills at most one slot per turn, in the order x -4.5, 4.5, -8.6, 8.6.
        // With all four crosses alive, nothing spawns.
        if (Cross1Main == null || Cross1Main.IsDead)
        {
            Cross1Main = BattleSystem.instance.CreatEnemy(GameDataEditor.GDEItemKeys.Enemy_S3_Boss_TheLight_Cross, new Vector3(-4.5f, 4.15f, -2.64f), true, false);

        }
        else if (Cross2Main == null || Cross2Main.IsDead)
        {
            Cross2Main = BattleSystem.instance.CreatEnemy(GameDataEditor.GDEItemKeys.Enemy_S3_Boss_TheLight_Cross, new Vector3(4.5f, 4.15f, -2.64f), true, false);

        }
        else if (Cross3Main == null || Cross3Main.IsDead)
        {
            Cross3Main = BattleSystem.instance.CreatEnemy(GameDataEditor.GDEItemKeys.Enemy_S3_Boss_TheLight_Cross, new Vector3(-8.6f, 4.15f, -2.64f), true, false);

        }
        else if (Cross4Main == null || Cross4Main.IsDead)
        {
            Cross4Main = BattleSystem.instance.CreatEnemy(GameDataEditor.GDEItemKeys.Enemy_S3_Boss_TheLight_Cross, new Vector3(8.6f, 4.15f, -2.64f), true, false);

        }
        // Refreshes the enemy team's list so a newly spawned cross is included.
        BattleSystem.instance.EnemyTeam.UpdateEnemyList();

        if (stigmatext == false)
        {
            stigmatext = true;
            BattleSystem.DelayInput(Start1());
        }

    }
    public void TurnEnd()
    {

    }

    public void Dead()
    {
        // DelayInputAfter lets the Priest line play after pending battle actions.
        BattleSystem.DelayInputAfter(DEAD());
    }
}
