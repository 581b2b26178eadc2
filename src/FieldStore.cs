/*
 * Builds the item list for a field shop and opens the store UI on it. Init sets the identify price
 * by difficulty and fills StoreItems. On stage 5 it adds three equipment items and a bread stack.
 * On other stages it adds a skill book, then one key or one piece of equipment, two public skills
 * and two scrolls from GetScroll, and finally a key. OpenStore hands StoreItems to the UI only
 * when the UI has no SellItems yet.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class FieldStore : MonoBehaviour
{
    public int IdenfityGold;
    public List<ItemBase> StoreItems = new List<ItemBase>();

    public void Init()
    {
        if (SaveManager.Difficalty == 2)
        {
            IdenfityGold = 250;
        }
        else
        {
            IdenfityGold = 200;
        }
        if (PlayData.TSavedata.StageNum == 5)
        {
            StoreItems.Add(ItemBase.GetItem(PlayData.GetEquipRandom(3)));
            StoreItems.Add(ItemBase.GetItem(PlayData.GetEquipRandom(3)));
            StoreItems.Add(ItemBase.GetItem(PlayData.GetEquipRandom(3)));

            StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 2));
        }
        else
        {
            GDERandomDropData Drop = new GDERandomDropData(GDEItemKeys.RandomDrop_FieldStoreRandomDrop);

            StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_SkillBookCharacter, 1));

            // There are up to 20 tries. Each try may first add a key and stop; the value passed to
            // RandomPer falls by 12 per stage, for example 100 - 3 * 12 = 64 on stage 3. Otherwise
            // an equipment item from the drop table is added unless it is RabbitMask. If every try
            // draws RabbitMask, neither item is added.
            for (int j = 0; j < 20; j++)
            {
                if (Misc.RandomPer(100, 100-PlayData.TSavedata.StageNum * 12))
                {
                    StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key, 1));
                    break;
                }
                string equiprandom = PlayData.GetEquipRandom(Misc.RandomDropToClass(Drop));
                if (equiprandom != GDEItemKeys.Item_Equip_RabbitMask)
                {
                    StoreItems.Add(ItemBase.GetItem(equiprandom));
                    break;
                }
            }


            // Draws random skills until a PublicSkill one is found, rerolling locked skills that
            // are not unlocked. The loop has no cap, so ALLSKILLLIST must hold at least one
            // qualifying skill.
            while (true)
            {
                GDESkillData SelectSkill = PlayData.ALLSKILLLIST.Random();
                if (SelectSkill.Lock)
                {
                    if (!SaveManager.IsUnlock(SelectSkill.Key))
                    {
                        continue;
                    }
                }
                if (SelectSkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                {
                    StoreItems.Add(ItemBase.GetItem(SelectSkill));
                    break;
                }
            }
            while (true)
            {
                GDESkillData SelectSkill = PlayData.ALLSKILLLIST.Random();
                if (SelectSkill.Lock)
                {
                    if (!SaveManager.IsUnlock(SelectSkill.Key))
                    {
                        continue;
                    }
                }
                if (SelectSkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                {
                    StoreItems.Add(ItemBase.GetItem(SelectSkill));
                    break;
                }
            }

            StoreItems.Add(GetScroll());
            StoreItems.Add(GetScroll());

            while (true)
            {
                if (StoreItems.Count > 6)
                {
                    StoreItems.Remove(StoreItems.Random());
                }
                else
                {
                    break;
                }
            }

            // The key is appended after the other entries, so the non-stage-5 list ends with 6 or
            // 7 entries: skill book, 0 or 1 key or equipment, 2 skills, 2 scrolls and this key.
            StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key, 1));
        }

    }
    public ItemBase GetScroll()
    {
        // Rerolls the scroll reward until it is neither Mapping nor Purification, and falls back
        // to bread after 50 tries. The bread in the initializer is always overwritten on the first
        // pass.
        int count = 0;
        ItemBase temp = ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread);
        while (true)
        {
            count++;
            temp = InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetScroll)[0];
            if (temp.itemkey != GDEItemKeys.Item_Scroll_Scroll_Mapping && temp.itemkey != GDEItemKeys.Item_Scroll_Scroll_Purification)
            {
                break;
            }
            if (count >= 50)
            {
                return ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread);
            }
        }
        return temp;
    }
    public void OpenStore()
    {
        StoreUIMain CUI = UIManager.InstantiateActive(UIManager.inst.StoreUI).GetComponent<StoreUIMain>();
        CUI.MainStore = this;
        // Init runs only when SellItems is null, so a store UI that already holds items keeps its
        // own list.
        if (CUI.SellItems == null)
        {
            CUI.Init(StoreItems);
        }
    }
}
