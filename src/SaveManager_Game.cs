/*
 * Keeps the persistent progress that lasts between runs (NewSaveData, with its Statistics and
 * StoryData) and the snapshot of a run in progress (TempSaveData). NewSaveData.SaveInit resets
 * progress to defaults and writes it through SaveManager.savemanager, and OldDataInput copies the
 * fields it shares with an older SaveData. TempSaveData.Save turns the live inventory and passive
 * items into Data_Item records and equipment objects, then hands PlayData.TSavedata to SaveManager
 * as its TempSave. TempSaveData.Load goes the other way: this object becomes PlayData.TSavedata,
 * the party is rebuilt through FieldSystem.PartyAdd, and inventory slots are refilled from the
 * records. Load keeps the previous TSavedata's Inventory and Passive_Itembase list objects rather
 * than this object's own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using GameDataEditor;

[Serializable]
public class NewSaveData
{
    /// <summary>
    /// OldDataInput overwrites this with the older save's own version number, so migrated data
    /// keeps that number rather than 4.
    /// </summary>
    public int GameVersion = 4;
    public int TimeMoney=0;
    /// <summary>
    /// SaveInit resets this to the same starting value of 499.
    /// </summary>
    public int LoopNum = 499;
    public int TryNum;
    public bool TutorialEnd;
    public bool ViewDream1;
    public bool ViewLoop;
    public bool ViewReti;
    public int KingFlag;
    /// <summary>
    /// Starts empty. SaveInit appends 30 false entries, and OldDataInput replaces it with the old
    /// save's list object, which is a shared reference, not a copy.
    /// </summary>
    public List<bool> TutorialFlags = new List<bool>();
    public string SaveedKey;
    public bool Try1Ark;
    public int Journals;
    public bool MiyaTalk;
    public Option GameOptions;
    public UnlockList unlockList;
    public Statistics statistics = new Statistics();
    public StoryData storydata = new StoryData();
    public int Stage1ClearNum;
    public int PharosKill;
    public int WitchKill;
    public int JokerKill;
    public int TheLightKill;
    public int LianUnlockNum;
    public bool LianTutorialBook;
    public string LucySkin;
    public int HuzUnlockGold;
    public int Quest_Dorchi;
    public bool ModeSelectView;

    public NewSaveData()
    {
        
    }

    /// <summary>
    /// An Option whose resolution is 0, including the default parameter, counts as "no options
    /// given". In that case its other fields are ignored, and default volumes plus the highest
    /// resolution index are written into GameOptions instead.
    /// </summary>
    public void SaveInit(Option Setoption = new Option())
    {
        // Each unlock list gets a new empty list, so after init none of them is null and none
        // shares storage with earlier data.
        unlockList = default;
        unlockList.EquipKey = new List<string>();
        unlockList.PassiveKey = new List<string>();
        unlockList.LucySkillKey = new List<string>();
        unlockList.PublicSkillKey = new List<string>();
        unlockList.UnlockItems = new List<string>();
        unlockList.UnlockBoss = new List<string>();
        unlockList.SkillPreView = new List<string>();
        unlockList.UnlockCharacter = new List<string>();
        TimeMoney = 0;
        LoopNum = 499;
        if(Setoption.resolution != 0) GameOptions = Setoption;
        else
        {
            GameOptions.SoundMainVolume = 90;
            GameOptions.SoundBGMVolume = 70;
            GameOptions.SoundEffectVolume = 100;
            // This picks the last index of Screen.resolutions. For example, with 5 available
            // resolutions the index becomes 4.
            GameOptions.resolution = Screen.resolutions.Length-1;
        }
        LucySkin = "skin_1";
        TutorialEnd = false;
        Debug.Log("Save Inited");
        for (int i = 0; i < 30; i++)
        {
            TutorialFlags.Add(false);
        }
        // Save runs before Language is set below, so this call does not include the language
        // chosen afterwards.
        SaveManager.savemanager.Save();

        // Korean system language maps to 0 and every other language maps to 1. Only the non-Korean
        // branch calls OptionApply(false, true).
        if(Application.systemLanguage == SystemLanguage.Korean)
            GameOptions.Language = 0;
        else
        {
            GameOptions.Language = 1;
            SaveManager.savemanager.OptionApply(false, true);
        }
    }

    /// <summary>
    /// Only the fields listed here are taken from the old save. KingFlag, statistics, storydata,
    /// the later kill counters and the other fields keep their current values. List fields are
    /// assigned by reference.
    /// </summary>
    public void OldDataInput(SaveData oldsave)
    {
        this.TimeMoney = oldsave.TimeMoney;
        this.LoopNum = oldsave.LoopNum;
        this.TryNum = oldsave.TryNum;
        this.TutorialEnd = oldsave.TutorialEnd;
        this.ViewDream1 = oldsave.ViewDream1;
        this.ViewLoop = oldsave.ViewLoop;
        this.ViewReti = oldsave.ViewReti;
        this.SaveedKey = oldsave.SaveedKey;
        this.Try1Ark = oldsave.Try1Ark;
        this.TutorialFlags = oldsave.TutorialFlags;
        this.Journals = oldsave.Journals;
        this.MiyaTalk = oldsave.MiyaTalk;
        this.GameOptions = oldsave.GameOptions;
        this.unlockList = oldsave.unlockList;
        this.GameVersion = oldsave.GameVersion;
        this.Stage1ClearNum = oldsave.Stage1ClearNum;
        this.PharosKill = oldsave.PharosKill;
        this.WitchKill = oldsave.WitchKill;
    }
}


[Serializable]
public class Statistics
{
    public List<Statistics_Character> Characters = new List<Statistics_Character>();
    public List<BossKill> BossKills = new List<BossKill>();

    public Statistics()
    {

    }

    /// <summary>
    /// Does a linear search by key and adds one to the first match. If no entry has that key, it
    /// appends a new entry with KillNum 1. For example, two calls with "A" leave one entry with
    /// KillNum 2.
    /// </summary>
    public void BossKIllAdd(string Key)
    {
        for (int i = 0; i < BossKills.Count; i++)
        {
            if(BossKills[i].BossKey == Key)
            {
                BossKills[i].KillNum += 1;
                return;
            }

        }

        BossKill Boss = new BossKill();
        Boss.BossKey = Key;
        Boss.KillNum = 1;

        BossKills.Add(Boss);
    }

    /// <summary>
    /// Never returns null. An unknown key creates a record with every counter at 0 and appends it,
    /// so a lookup alone adds the key to Characters.
    /// </summary>
    public Statistics_Character GetCharData(string Key)
    {
        for (int i = 0;i < Characters.Count;i++)
        {
            if(Characters[i].CharKey == Key) return Characters[i];
        }
        Statistics_Character statistics_Character = new Statistics_Character();
        statistics_Character.CharKey = Key;
        Characters.Add(statistics_Character);
        return statistics_Character;
    }

    
}

[Serializable]
public class StoryData
{
    public int MainStoryProgress;
}

[Serializable]
public class BossKill
{
    public string BossKey;
    public int KillNum;

    public BossKill()
    {

    }

}

[Serializable]
public class Statistics_Character
{
    public string CharKey;
    public int CasualClear;
    public int NomalClear;
    public int ExpertClear;
    public int PlayNum;
    public int HopeNomalClear;
    public int HopeExpertClear;
    public int HopePlayNum;

    public Statistics_Character()
    {

    }


}



[Serializable]
//서브 세이브 파일 (이어하기 용도)
public class TempSaveData
{
    public List<Character> Party = new List<Character>();
    /// <summary>
    /// XmlIgnore keeps these live object lists out of XML serialization. Inventory and passives are
    /// mirrored by Save into the Data_ lists, while FieldBuffs and LucyBuffs have no such mirror
    /// here.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public List<ItemBase> Inventory = new List<ItemBase>(5);
    public List<Data_Item> Data_InventoryItems = new List<Data_Item>();
    /// <summary>
    /// Equipment is kept as whole ItemBase objects rather than Data_Item records. This lets
    /// EquipLoad copy the identify state, script, enchant and curse onto a fresh item.
    /// </summary>
    public List<ItemBase> Data_InventoryEquip = new List<ItemBase>();
    public List<Data_Item> Data_PassiveItems = new List<Data_Item>();
    public List<string> PassiveList = new List<string>();
    public List<string> ActiveList = new List<string>();
    public List<string> EquipList_Unique = new List<string>();
    public List<string> EquipList_Legendary = new List<string>();
    public List<string> LucySkillList_Legendary = new List<string>();
    public List<string> RareEventLList = new List<string>();
    public List<string> EnemyQueueList = new List<string>();
    [System.Xml.Serialization.XmlIgnore]
    public List<ItemBase> Passive_Itembase = new List<ItemBase>();
    public List<string> IdentifyItems = new List<string>();
    public List<string> CharacterUsedkey = new List<string>();
    public List<string> DonAliveChars = new List<string>();
    public List<string> LucySkills = new List<string>();
    public List<string> CampDialogueKeys = new List<string>();
    [System.Xml.Serialization.XmlIgnore]
    public List<Buff> FieldBuffs = new List<Buff>();
    [System.Xml.Serialization.XmlIgnore]
    public List<Buff> LucyBuffs = new List<Buff>();
    public bool Ark_SkillChanged;

    public PartySoulUpgrade SoulUpgrade;
    public Character LucyInfo = new Character();
    public int _Gold, _Soul, _AP, _PartySpeed;
    public int StageNum;
    public string LastPickChar1;
    public string LastPickChar2;
    public int item_StraightFlushPer;
    public int Item_FoxOrb;
    public int PhoenixKick;
    public bool Phoenix6;
    public long TimeTick;

    public bool GetRecord;
    public bool GetGoldApple;
    public bool GetLegend;
    public bool GameClear;
    public int HopeModeLevel;
    public bool GameStarted;
    public bool QuickRestart;

    [System.Xml.Serialization.XmlIgnore]
    public bool IsLoaded = false;

    /// <summary>
    /// Key and StackCount are always copied. ChargeNow is recorded only for Item_Active, and the
    /// skill key in IsSkill only for Item_Skill. Load rebuilds Skill records from IsSkill alone.
    /// </summary>
    public Data_Item ItemToData(ItemBase item)
    {
        Data_Item newdata;
        newdata = new Data_Item();
        newdata.Key = item.itemkey;
        newdata.Stack = item.StackCount;
        if (item is Item_Active)
        {
            newdata.ChargeNow = (item as Item_Active)._ChargeNow;
            newdata.Active = true;
        }
        if (item is Item_Skill)
        {
            newdata.Skill = true;
            newdata.IsSkill = (item as Item_Skill).SkillData.Key;
        }
        return newdata;
    }

    public TempSaveData()
    {

    }

    /// <summary>
    /// The three Data_ lists are recreated on every call, so saving twice does not duplicate
    /// records.
    /// </summary>
    public void Save()
    {
        Data_InventoryItems = new List<Data_Item>();
        Data_InventoryEquip = new List<ItemBase>();
        Data_PassiveItems = new List<Data_Item>();

        foreach (Character chara in Party)
        {
            chara.SavePassing_Save();
        }
        // Null inventory slots are skipped. Equipment goes to Data_InventoryEquip and everything
        // else becomes a Data_Item.
        foreach (ItemBase item in Inventory)
        {
            if (item != null)
            {
                if (!(item is Item_Equip))
                    Data_InventoryItems.Add(ItemToData(item));
                else
                    Data_InventoryEquip.Add(item);
            }
        }
        foreach (ItemBase passive in Passive_Itembase)
        {
            if (passive != null)
            {
                Data_PassiveItems.Add(ItemToData(passive));
            }
        }

        // This stores PlayData.TSavedata, which is not necessarily this object, and stamps it with
        // the run's elapsed ticks before SaveManager.Save runs.
        SaveManager.savemanager.TempSave = PlayData.TSavedata;
        SaveManager.savemanager.TempSave.TimeTick = PlayData.RunPlayTime.ElapsedTicks;
        SaveManager.savemanager.Save();
    }

    /// <summary>
    /// The order matters. This object must become PlayData.TSavedata before the party loop, because
    /// the loop reads Party[i] right after each FieldSystem.PartyAdd call. That loop therefore
    /// expects PartyAdd to append one character to this Party, and SavePassing_Load then copies the
    /// saved state from the matching TempParty entry.
    /// </summary>
    public void Load()
    {
        List<Character> TempParty = new List<Character>(); //불러온 세이브 파티
        TempParty.AddRange(Party);
        Party.Clear();
        // These list objects come from the TSavedata being replaced. They are put back onto this
        // object so they stay in use instead of this object's own lists.
        List<ItemBase> InvenTemp = PlayData.TSavedata.Inventory;
        List<ItemBase> PassiveTemp = PlayData.TSavedata.Passive_Itembase;
        PlayData.TSavedata = this;//불러온 세이브를 PlayData TSavedata에 넣는다.
        PlayData.TSavedata.Inventory = InvenTemp;
        PlayData.TSavedata.Passive_Itembase = PassiveTemp;
        for (int i = 0; i < TempParty.Count; i++) //파티 불러오기
        {
            FieldSystem.PartyAdd(TempParty[i].KeyData);
            Party[i].SavePassing_Load(TempParty[i]);
        }
        // Slots are set to null rather than removed, so the inventory keeps its slot count before
        // AddNewItem refills it.
        for (int i = 0; i < PartyInventory.InvenM.InventoryItems.Count; i++)
        {
            PartyInventory.InvenM.InventoryItems[i] = null;
        }
        for (int i = 0; i < PartyInventory.InvenM._BeforeItems.Count; i++)
        {
            PartyInventory.InvenM._BeforeItems[i] = null;
        }

        for (int i = 0; i < Data_InventoryItems.Count; i++)//인벤토리 아이템 불러오기
        {
            if (Data_InventoryItems[i].Skill)
            {
                PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(new GDESkillData(Data_InventoryItems[i].IsSkill)));
            }
            else
            {
                // ChargeNow is restored on the item after it has been added.
                ItemBase item = ItemBase.GetItem(Data_InventoryItems[i].Key, Data_InventoryItems[i].Stack);
                PartyInventory.InvenM.AddNewItem(item);
                if (Data_InventoryItems[i].Active)
                {
                    (item as Item_Active)._ChargeNow = Data_InventoryItems[i].ChargeNow;
                }
            }
        }
        foreach (ItemBase item in Data_InventoryEquip)
        {
            PartyInventory.InvenM.AddNewItem(EquipLoad(item as Item_Equip));
        }

        // Assigns by index, so Passive_Itembase, the carried-over list, must already have at least
        // Data_PassiveItems.Count entries.
        for (int i = 0; i < Data_PassiveItems.Count; i++)
        {
            Passive_Itembase[i] = ItemBase.GetItem(Data_PassiveItems[i].Key);
        }
    }


    /// <summary>
    /// Creates a fresh item by key and copies the identify flag and InitFlag onto it. It then
    /// reattaches the saved script, enchant and curse objects and points each MyItem back at the
    /// new item, so they refer to the loaded instance.
    /// </summary>
    public static ItemBase EquipLoad(Item_Equip equip)
    {
        Item_Equip item = ItemBase.GetItem(equip.itemkey) as Item_Equip;
        item._Isidentify = equip._Isidentify;
        item.InitFlag = equip.InitFlag;
        if (equip.ItemScript != null)
        {
            item.ItemScript = equip.ItemScript;
            item.ItemScript.MyItem = item;
        }
        if (equip.Enchant != null)
        {
            item.Enchant = equip.Enchant;
            item.Enchant.EnchantData.MyItem = item;
        }
        if (equip.Curse != null)
        {
            item.Curse = equip.Curse;
            item.Curse.MyItem = item;
        }
        return item;
    }
}
