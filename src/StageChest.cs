/*
 * A locked stage chest. init picks a reward class 0 to 4, and Open spends one key item to open it
 * and grant rewards; without a key it shows the chest's dialogue. MyEventObj is the chest object
 * and MapObject the map tile's event, and both are marked used on opening.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;


public class StageChest : MonoBehaviour {
    public SpriteRenderer Sprite;
    public int ClassNum;
    public EventObject MyEventObj;
    public EventObject MapObject;
    public Sprite Chest0;
    public Sprite Chest1;
    public Sprite Chest2;
    public Sprite Chest3;
    public Sprite Chest4;
    public void Update() {
    }

    /// <summary>
    /// Call before Open. An equip reward on the map tile forces class 0. Otherwise Range(0,100)
    /// yields 0 to 99, giving class 0 at 20%, 1 at 30%, 2 at 33%, 3 at 10% and 4 at 7%; a roll of
    /// 85 gives class 3.
    /// </summary>
    public void init() {
        if ((MapObject.Tile.Info.Type as TileTypes.ItemEvent).EquipReward != null) ClassNum = 0;
        else {
            var Rand = Random.Range(0,100);
            if (Rand < 20) ClassNum = 0;
            else if (Rand < 50) ClassNum = 1;
            else if (Rand < 83) ClassNum = 2;
            else if (Rand < 93) ClassNum = 3;
            else ClassNum = 4;
        }
    }
    public void EnterChange() {
        FieldSystem.instance.CamChange(true);
    }

    public void Open() {
        if(PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Misc_Item_Key)>=1) {
            PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Misc_Item_Key, 1);
            MyEventObj.Useless();
            MapObject.Useless();
            MyEventObj.GetComponent<Animator>().Play("ChestOpen");

            // A tile equip reward replaces the whole table below, including the curse step.
            if ((MapObject.Tile.Info.Type as TileTypes.ItemEvent).EquipReward != null) {
                InventoryManager.Reward((MapObject.Tile.Info.Type as TileTypes.ItemEvent).EquipReward);
            }
            else {
                List<ItemBase> RewardItems = new List<ItemBase>();
                // Every table roll starts with one potion roll; class 0 adds a second.
                RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion));
                if (ClassNum == 0) {
                    RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest0));
                    RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion));
                }
                if (ClassNum == 1) RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest1));
                if (ClassNum == 2) RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest2));
                if (ClassNum == 3) RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest3));
                if (ClassNum == 4) {
                    // On Difficulty 2, class 4 falls back to the class 3 table.
                    if (SaveManager.NowData.GameOptions.Difficulty == 2) RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest3));
                    else RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest4));
                }
                // With the CursedMask passive, each equip in the list gets a random curse before
                // it is granted.
                if (PlayData.Passive.Find((a) => a.itemkey == GDEItemKeys.Item_Passive_CursedMask) != null) {
                    foreach (ItemBase i in RewardItems) {
                        if(i.GetisEquip)((i as Item_Equip)).Curse = EquipCurse.RandomCurse(i as Item_Equip);
                    }
                }
                InventoryManager.Reward(RewardItems);

                
            }
            FieldSystem.instance.FieldScript.Text_GetItem();
            MasterAudio.PlaySound("Open_BigChest");
        }
        else {
            // Without a key, the chest's own Dialogue is shown and nothing is spent.
            MyEventObj.GetComponent<Dialogue>().Activate();
        }
    }
}
