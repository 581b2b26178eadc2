/*
 * Drives a guard monster on an event tile. Activate either fights at once in fast mode or opens
 * the Act dialogue. AttackMonster starts a battle with the fixed Queue or with a random stage
 * event enemy. It then clears the monster and curse flags, removes the tile effect and ends every
 * other monster in the same chain through MonsterEnd. NeedSoulStone and SoulStoneUse gate and
 * spend a soul stone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class MonsterGuardEvent : MonoBehaviour
{
    public EventObject MyEventObject;
    public Dialogue Act;
    public Animator Ani;
    public GDEEnemyQueueData Queue;
    public void Activate()
    {
        //배틀 스킵일때

        if(SaveManager.NowData.GameOptions.FastMode)
        {
            AttackMonster();
            return;
        }

        Act.Activate();
    }
    public void MonsterEnd()
    {
        
        MyEventObject.Monster = false;
        MyEventObject.Tile.Info.Cursed = false;
        Ani.Play("BattleOff");
        if(MyEventObject.Tile!=null)
        {
            Destroy(MyEventObject.Tile.MonsterEffect.gameObject);
        }
        if(MyEventObject.MainChain!=null)
        {
            // This object's Monster flag is already false, so the loop skips it and chained
            // MonsterEnd calls cannot bounce back to it.
            foreach(var i in MyEventObject.MainChain.MainObjectEvent)
            {
                if(i.Monster)
                {
                    i.MonsterEvent.MonsterEnd();
                }
            }
        }
    }
    public void AttackMonster()
    {
        string Tempkey="";
        if (Queue != null)
        {
            // BattleStart reads the tile's Cursed flag before it is cleared below. The fixed queue
            // passes an empty reward key, while the random path passes Reward_Battle.
            FieldSystem.instance.BattleStart(Queue, StageSystem.instance.StageData.BattleMap.Key, MyEventObject.Tile.Info.Cursed, string.Empty);
        }
        else
        {
            Tempkey = StageSystem.instance.StageData.EventEnemy.Random().Key;
            // Makes up to 10 draws for an enemy key not yet in EnemyQueueList and records the
            // first such key. If all 10 draws are already listed, the last draw is still used but
            // is not recorded. The draw just above is always overwritten.
            for (int i = 0; i < 10; i++)
            {
                Tempkey = StageSystem.instance.StageData.EventEnemy.Random().Key;
                if (PlayData.TSavedata.EnemyQueueList.Find(a => a == Tempkey) == null)
                {
                    PlayData.TSavedata.EnemyQueueList.Add(Tempkey);
                    break;
                }
            }
            FieldSystem.instance.BattleStart(new GDEEnemyQueueData(Tempkey), StageSystem.instance.StageData.BattleMap.Key, MyEventObject.Tile.Info.Cursed, GDEItemKeys.Reward_Battle);
        }
        MyEventObject.Monster = false;
        MyEventObject.Tile.Info.Cursed = false;
        if (MyEventObject.Tile != null)
        {
            Destroy(MyEventObject.Tile.MonsterEffect.gameObject);
        }
        Ani.Play("BattleOff");
        if(MyEventObject.MainChain!=null)
        {
            // Ends the other monsters linked through the chain, so defeating one guard clears
            // every monster in the chain.
            foreach (var i in MyEventObject.MainChain.MainObjectEvent)
            {
                if (i.Monster)
                {
                    i.MonsterEvent.MonsterEnd();
                }
            }
        }
    }
    public void NeedSoulStone()
    {
        if (PlayData.Soul == 0)
        {
            Dialogue.conversationOptionIsDisabled = true;
        }
    }
    public void SoulStoneUse()
    {
        PlayData.Soul--;
    }
}
