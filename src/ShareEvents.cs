/*
 * Shared handlers for map events: containers (chest, skull pile, gold bag, jar, wagon, hidden
 * chest), cabins, library skill choices and a paid party heal. Most mark MyEventObj used first,
 * build a list through InventoryManager.RewardKey, pass it to InventoryManager.Reward and play a
 * sound. Chest, jar and wagon use the tile's PlusReward instead when it is non-empty. Record
 * decides whether a journal record replaces the small bonus roll. RecordDrap then adds the record
 * matching SaveManager.NowData.Journals and sets TSavedata.GetRecord, which Record reads to limit
 * later drops.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;
using TileTypes;

public class ShareEvents : MonoBehaviour {
    public EventObject MyEventObj;

    public void UselessCheck() {
        MyEventObj.Useless();
    }

    public void Cabin_Reward() {
        InventoryManager.Reward(GDEItemKeys.Reward_Object_S);
    }
    public void Cabin_Horror() {

    }
    public void Cabin_Damage() {
        // Integer halving of max HP, so 75 deals 37.
        var Char = PlayData.TSavedata.Party.Random(); Char.Damage(Char.get_stat.maxhp / 2);
    }
    public void Cabin_Monster() {

    }

    /// <summary>
    /// Adds nothing unless the tutorial has ended, and nothing for Journals above 4. GetRecord is
    /// still set whenever the tutorial has ended. The caller's alternative reward is skipped either
    /// way, since this branch replaces it.
    /// </summary>
    public void RecordDrap(ref List<ItemBase> RewardItems) {
        if (SaveManager.NowData.TutorialEnd) {
            if (SaveManager.NowData.Journals == 0) RewardItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_VoiceRecording_0));
            if (SaveManager.NowData.Journals == 1) RewardItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Record_1));
            if (SaveManager.NowData.Journals == 2) RewardItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Record_2));
            if (SaveManager.NowData.Journals == 3) RewardItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Record_3));
            if (SaveManager.NowData.Journals == 4) RewardItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Record_4));
            PlayData.TSavedata.GetRecord = true;
        }
    }

    /// <summary>
    /// A first record (Journals 0) gets the RandomPer(100, 95) roll. If that fails, the second
    /// check also covers Journals 0, so it gets the 40 roll while GetRecord is false. Journals
    /// above 4 always return false.
    /// </summary>
    public bool Record() {
        if (SaveManager.NowData.Journals == 0 && Misc.RandomPer(100, 95)) return true;
        if (SaveManager.NowData.Journals <= 4 && !PlayData.TSavedata.GetRecord && Misc.RandomPer(100, 40)) return true;
        return false;
    }


    public void Chest_Open() {
        MyEventObj.Useless();

        // A non-empty PlusReward on the tile's Event type replaces the default Reward_Object_S
        // roll.
        if ((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward.Count != 0) {
            InventoryManager.Reward((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward);
        }
        else {
            InventoryManager.Reward(GDEItemKeys.Reward_Object_S);
        }

        MasterAudio.PlaySound("Open_Wagon");
    }
    public void Skulls_Open() {
        MyEventObj.Useless();

        List<ItemBase> RewardItems = new List<ItemBase>();

        RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Corpse));
        if (Record()) RecordDrap(ref RewardItems);
        else RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_SmallReward));
        InventoryManager.Reward(RewardItems);

        MasterAudio.PlaySound("Open_Skulls");
    }
    public void Golds_Open() {
        MyEventObj.Useless();

        List<ItemBase> RewardItems = new List<ItemBase>();

        RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Golds));
        if (Record()) RecordDrap(ref RewardItems);
        else RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_SmallReward));
        InventoryManager.Reward(RewardItems);

        MasterAudio.PlaySound("Open_GoldBag");
    }
    public void Jar_Open() {
        MyEventObj.Useless();

        List<ItemBase> RewardItems = new List<ItemBase>();

        if ((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward.Count != 0) {
            InventoryManager.Reward((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward);
        }
        else {
            RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Jar));
            // A RandomPer(100, 25) roll gates a bonus, where a record can take the place of a
            // second jar roll.
            if (Misc.RandomPer(100, 25)) {
                if (Record()) RecordDrap(ref RewardItems);
                else RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Jar));

            }
            InventoryManager.Reward(RewardItems);
        }
        MasterAudio.PlaySound("Open_Jar");
    }
    public void Wagon_Open() {
        MyEventObj.Useless();

        if ((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward.Count != 0) {
            InventoryManager.Reward((MyEventObj.Tile.Info.Type as TileTypes.Event).PlusReward);
        }
        else {
            List<ItemBase> RewardItems = new List<ItemBase>();


            RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_BrokenCart));
            if (Record()) RecordDrap(ref RewardItems);
            else RewardItems.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_SmallReward));

            InventoryManager.Reward(RewardItems);
        }
        MasterAudio.PlaySound("Open_Wagon");
    }
    public void Lib_Lucy() {
        InventoryManager.Reward(ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill())));
    }
    public void Lib_Public() {
        InventoryManager.Reward(new List<ItemBase>() { ItemBase.GetItem(new GDESkillData(PlayData.PublicRandomSkill())), ItemBase.GetItem(new GDESkillData(PlayData.PublicRandomSkill())) });
    }
    /// <summary>
    /// Lists public-category skills of all battle allies; choosing one calls SkillDel. The back
    /// button returns to the map without marking the event used.
    /// </summary>
    public void Lib_RemoveSkill() {
        List<Skill> MyPublicSkills = new List<Skill>();
        foreach (var Ally in PlayData.Battleallys) {
            foreach (var v in Ally.Skills) {
                if (v.MySkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill) MyPublicSkills.Add(v);
            }
        }
        SelectSkillList SelSkill = SelectSkillList.NewSelectSkillList(true, "잊을 스킬을 선택하세요", MyPublicSkills, SkillDel);
        SelSkill.BackUI.onClick.AddListener(() => { MyEventObj.ReturnMap();  });
    }
    public void SkillDel(SkillButton Mybutton) {
        MyEventObj.Useless();
        // Find returns the first skill in the owner's list with a matching key, so only one copy
        // of a duplicate is removed.
        Mybutton.Myskill.Master.Info.Skills.Remove(Mybutton.Myskill.Master.Info.Skills.Find((i) => i.Key == Mybutton.Myskill.MySkill.KeyID));
        MyEventObj.ReturnMap();
    }

    public void Cabin_SReward() {
        MyEventObj.Useless();
        InventoryManager.Reward(GDEItemKeys.Reward_Object_S);
    }
    public void Cabin_Battle() {
    }
    public void Cabin_LReward() {
        MyEventObj.Useless();
        InventoryManager.Reward(GDEItemKeys.Reward_Object_L);
    }
    public void Cabin_Trap() {
        // Damage is PerToNum(maxhp, 20) cast to int, and Horror also rises by 3.
        var Char = PlayData.TSavedata.Party.Random();  Char.Damage((int)Misc.PerToNum(Char.get_stat.maxhp, 20f)); PlayData.Horror+=3; 
    }

    public void Objective() {
        MyEventObj.Useless();
        StageSystem.instance.GetObjective++;
    }
    /// <summary>
    /// Gate for PartyHeal, which charges the same 100 gold without checking.
    /// </summary>
    public void NeedPHealGold() {
        if (PlayData.Gold < 100) Dialogue.conversationOptionIsDisabled = true;
    }
    public void PartyHeal() {
        PlayData.Gold -= 100;
        // Clears Incapacitated before HealHP for each member.
        foreach (Character i in PlayData.TSavedata.Party) {
            i.Incapacitated = false;
            i.HealHP();
        }
    }
    public void HiddenChest() {
        // Integer Random.Range excludes 6, so each of the six cases 0 to 5 is equally likely.
        var Rank = Random.Range(0, 6);
        var Item = new List<ItemBase>();
        switch (Rank) {
            case 0:
                Item.Add(ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill()))); break;
            case 1:
                Item.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_GetArkPart)); break;
            case 2:
                // On the 80 roll, the GetLegend flag lets GetEquipRandom(4) drop once, and after
                // that this branch gives a golden apple. Otherwise GetGoldApple gives one apple
                // first, then a Lucy skill.
                if (Misc.RandomPer(100, 80)) {
                    if (!PlayData.TSavedata.GetLegend) {
                        Item.Add(ItemBase.GetItem(PlayData.GetEquipRandom(4)));
                        
                        PlayData.TSavedata.GetLegend = true;
                    }
                    else {
                        Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_GoldenApple));
                    }
                }
                else {
                    if (!PlayData.TSavedata.GetGoldApple) {
                        PlayData.TSavedata.GetGoldApple = true;
                        Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_GoldenApple));
                    } else {
                        Item.Add(ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill())));
                    } 
                }
                break;
            case 3:
                if (Misc.RandomPer(100, 75)) {
                    Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, 1000));
                }
                else {
                    Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key));
                    Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread));
                }
                break;
            case 4:
                // The first golden apple is certain. After that, the 45 roll gives an apple,
                // otherwise the same skill, potion and scroll bundle as case 5.
                if (!PlayData.TSavedata.GetGoldApple) {
                    PlayData.TSavedata.GetGoldApple = true;
                    Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_GoldenApple));
                } else {
                    if (Misc.RandomPer(100, 45)) {
                        Item.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_GoldenApple));
                    } else {
                        Item.Add(ItemBase.GetItem(new GDESkillData(PlayData.PublicRandomSkill())));
                        Item.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion));
                        Item.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetScroll));
                    }
                }
                break;
            case 5:
                Item.Add(ItemBase.GetItem(new GDESkillData(PlayData.PublicRandomSkill())));
                Item.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion));
                Item.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetScroll));
                break;
        }
        InventoryManager.Reward(Item);
        MasterAudio.PlaySound("Open_BigChest");
    }

}
