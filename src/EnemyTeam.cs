/*
 * Acts as the enemy side of a battle team. init refreshes the team links and creates a disabled
 * dummy enemy component on the battle system object, marked non-ally with hit 100. NewTurn gives
 * each alive enemy its action count and starts its turn, then notifies every IP_EnemyNewTurn
 * listener.
 */
using System.Collections.Generic;
using Spine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static UnityEngine.UI.GridLayoutGroup;

public class EnemyTeam : BattleTeam
{
    public bool IsInit;
    public List<BattleEnemy> NowActionList = new List<BattleEnemy>();
    public BattleEnemy DummyCharEnemy = new BattleEnemy();
    public override BattleChar DummyChar => DummyCharEnemy;
    public override void init(List<BattleChar> InputChars,bool Field = false)
    {
        UpdateEnemyList();
        DummyCharEnemy = BattleSystem.instance.gameObject.AddComponent<BattleEnemy>();
        DummyCharEnemy.enabled = false;
        DummyCharEnemy.Info.Ally = false;
        DummyCharEnemy.MyTeam = this;
        DummyCharEnemy.BattleInfo = BattleSystem.instance;
        DummyCharEnemy.Dummy = true;
        DummyCharEnemy.Info.OriginStat.hit = 100;
    }
    public void UpdateEnemyList()
    {
        if(IsInit == false)
        {
            // Set before calling init, because init calls back here; the flag makes that second
            // call take the else branch instead of recursing forever.
            IsInit = true;
            init(null);
        }
        else
        {
            foreach(BattleChar BC in Chars)
            {
                BC.MyTeam = this;
            }
        }
    }
    public override void OneUpdate()
    {

    }

    public override void MyTurn()
    {
    }

    public override void NewTurn()
    {
        List<BattleChar> ActionList = GetAliveChars();
        for (int i = 0; i < ActionList.Count; i++)
        {
            // One base action plus one per PlusActCount entry; for example, two entries give 3.
            ActionList[i].ActionCount = 1 + ActionList[i].Info.PlusActCount.Count;
            ActionList[i].NewTurn();
        }
        foreach (IP_EnemyNewTurn P in BattleSystem.instance.IReturn<IP_EnemyNewTurn>())
        {
            if(P != null)
            {
                P.EnemyNewTurn();
            }
        }
    }
}
