/*
 * Combine field object that collects items toward a hidden goal. Init picks one of five reward
 * kinds at random and a target score, and resets Num to 0. Each other item passed in by
 * CombineEvent adds points to Num. Once Num reaches the target, the reward is granted and Init
 * starts a new goal. A golden apple skips scoring and grants an ark part instead.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;
public class CombineObject : MonoBehaviour
{
    public float Num;
    COMBINEITEM TargetItem;
    float TargetNum;
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public CombineEvent EventWindow;
    public List<ItemBase> InputItemlist = new List<ItemBase>();
    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<CombineEvent>();
        EventWindow.Init(MyEventObj, this);
    }
    private void Start()
    {

    }

    private void Update()
    {

    }
    public void Init()
    {
        // The int overload of Range excludes its max, so rd is 0 to 4 and every enum value can be
        // picked.
        int rd = UnityEngine.Random.Range(0, 5);
        if (rd == 0)
        {
            TargetItem = COMBINEITEM.EQUIP;
        }
        if (rd == 1)
        {
            TargetItem = COMBINEITEM.POTION;
        }
        if (rd == 2)
        {
            TargetItem = COMBINEITEM.SCROLL;
        }
        if (rd == 3)
        {
            TargetItem = COMBINEITEM.SKILL;
        }
        if (rd == 4)
        {
            TargetItem = COMBINEITEM.HEAL;
        }
        Num = 0;
        // Equipment targets need 2 to 4 points, heal 2 to 3, and the others 1 to 2, as float
        // ranges.
        if (TargetItem == COMBINEITEM.EQUIP)
        {
            TargetNum = UnityEngine.Random.Range(2f, 4f);
        }
        else if (TargetItem == COMBINEITEM.HEAL)
        {
            TargetNum = UnityEngine.Random.Range(2f, 3f);
        }
        else
        {
            TargetNum = UnityEngine.Random.Range(1f, 2f);
        }
    }
    public void InputItem(ItemBase Input)
    {
        if (Input != null)
        {

            FieldSystem.instance.Cancel();
            // 황금빛 사과
            if (Input.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                List<ItemBase> ihat = new List<ItemBase>();
                ihat.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_GetArkPart, false, false));
                InventoryManager.Reward(ihat);
                return;
            }


            // Equipment adds 2 or 2.5, other items 1 or 1.5, and potions one more; e.g. with
            // target 3.2, one equip at 2.5 falls short and a second one (5.0) triggers the reward.
            if (Input is Item_Equip)
            {
                if (Misc.RandomPer(2, 1))
                {
                    Num += 2;
                }
                else
                {
                    Num += 2.5f;
                }
            }
            else
            {
                if (Misc.RandomPer(2, 1))
                {
                    Num += 1;
                }
                else
                {
                    Num += 1.5f;
                }

                if (Input is Item_Potions)
                {
                    Num += 1;
                }
            }

            // Num carries over between inputs, so small items add up across several calls.
            if (Num >= TargetNum)
            {
                TargetReward();
            }
        }
    }

    public void TargetReward()
    {
        if (TargetItem == COMBINEITEM.EQUIP)
        {
            InventoryManager.Reward(GDEItemKeys.Reward_R_CombineEquip);
        }
        if (TargetItem == COMBINEITEM.POTION)
        {
            InventoryManager.Reward(GDEItemKeys.Reward_R_GetPotion);
        }
        if (TargetItem == COMBINEITEM.SCROLL)
        {
            InventoryManager.Reward(GDEItemKeys.Reward_R_GetScroll);
        }
        if (TargetItem == COMBINEITEM.SKILL)
        {
            InventoryManager.Reward(GDEItemKeys.Reward_R_GetSkill);
        }
        if (TargetItem == COMBINEITEM.HEAL)
        {
            foreach (Character user in PlayData.TSavedata.Party)
            {
                // The heal amount comes from Misc.PerToNum of each member's max HP with 20,
                // truncated to int.
                user.HealHP((int)Misc.PerToNum(user.get_stat.maxhp, 20f));
            }
        }
        // Init resets Num and rolls a new kind and target, so the object can reward again.
        Init();
    }



    enum COMBINEITEM
    {
        EQUIP,
        SKILL,
        POTION,
        SCROLL,
        HEAL
    }
}
