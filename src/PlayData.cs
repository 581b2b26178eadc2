/*
 * Holds the state of the current run in static members, mostly inside the shared TSavedata object,
 * along with skill and item catalogs loaded from the GameDataEditor database. init() starts a run:
 * it loads the catalogs on the first call only, replaces the run lists in TSavedata, resets
 * counters, and pairs shuffled potion and scroll images with item keys. It then stocks the store
 * and refreshes the unlock offers. Stats such as AP, PartySpeed and GetDraw are summed again on
 * every read from base values, passive items, field buffs and, during battle, the battle
 * characters. Outside battle, Battleallys, TempBattleTeam and CharEquips build reusable objects
 * from party data, and the random equipment and Lucy skill pickers record handed-out keys in
 * TSavedata to avoid repeats.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;
using GameDataEditor;
using Spine.Unity;
using StoveSDKforUnity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

public class PlayData
{
    /// <summary>
    /// Shared by nearly every member. init() keeps this object and only creates a new one if it is
    /// null, but it replaces each of its run lists.
    /// </summary>
    public static TempSaveData TSavedata = new TempSaveData();
    public static bool StoryPart;
    public static int[] MPUpgradeNum = {3, 5, 6, 9, 10, 99};
    public static int[] SPDUpgradeNum = {2, 5, 10, 15, 99};
    public static int[] DrawUpgradeNum = {1, 2, 3, 4, 5, 5, 6, 6, 99};
    public static int[] SlotUpgradeNum = {20, 50};
    public static List<PotionSprite> PotionImages = new List<PotionSprite>();
    public static List<ScrollSprite> ScrollImages = new List<ScrollSprite>();

    /// <summary>
    /// init() calls Reset then Start, so this measures the time since the last init().
    /// </summary>
    public static Stopwatch RunPlayTime = new Stopwatch();

    public static List<string> CautionBuffs = new List<string>();

    /// <summary>
    /// Reused backing list for Passive. Each read clears and refills it, so a list returned by an
    /// earlier read changes when Passive is read again.
    /// </summary>
    static List<Item_Passive> G_Passive = new List<Item_Passive>();
    public static List<Item_Passive> Passive
    {
        get
        {
            G_Passive.Clear();

            // Empty passive slots are stored as null (init adds three of them), and this loop
            // skips them.
            foreach (var item in TSavedata.Passive_Itembase)
            {
                if (item != null)
                {
                    G_Passive.Add(item as Item_Passive);
                }
            }

            return G_Passive;
        }
    }

    public static List<ItemBase> StoreItems = new List<ItemBase>();
    public static List<GDESkillData> _ALLSKILLLIST = new List<GDESkillData>(); //아크 거치 & 분배 스킬 리스트
    /// <summary>
    /// Builds a new list on every read, keeping only entries that SaveManager.IsUnlock accepts.
    /// Loops that read this property on each pass, such as PublicRandomSkill and StoreNewItem,
    /// rebuild the filtered list every time.
    /// </summary>
    public static List<GDESkillData> ALLSKILLLIST
    {
        get
        {
            List<GDESkillData> skilllist = new List<GDESkillData>();
            foreach (var Skill in _ALLSKILLLIST)
            {
                if (SaveManager.IsUnlock(Skill))
                    skilllist.Add(Skill);
            }
            return skilllist;
        }
    }
    public static List<GDESkillData> _ALLRARESKILLLIST = new List<GDESkillData>(); //아크 거치 & 분배 스킬 리스트
    /// <summary>
    /// Same filtering as ALLSKILLLIST, applied to the rare skills that DataBaseInit puts in a
    /// separate list.
    /// </summary>
    public static List<GDESkillData> ALLRARESKILLLIST
    {
        get
        {
            List<GDESkillData> skilllist = new List<GDESkillData>();
            foreach (var Skill in _ALLRARESKILLLIST)
            {
                if (SaveManager.IsUnlock(Skill))
                    skilllist.Add(Skill);
            }
            return skilllist;
        }
    }
    /// <summary>
    /// DataBaseInit fills this in schema order: equipment, active, consumable, passive, then
    /// potions.
    /// </summary>
    public static List<ItemBase> ALLITEMLIST = new List<ItemBase>();


    public static GDESkillData WorkinprogressSkill; //룸라이브에서 선택하고 있는 스킬
    public static bool DreamWakeScene;

    /// <summary>
    /// Negative results clamp to 0, so spending more gold than owned leaves 0. For example, 20 - 50
    /// gives 0. The gain animation plays only if the stored value actually changed and
    /// PartyInventory.Ins exists.
    /// </summary>
    public static int Gold
    {
        set
        {
            int before = TSavedata._Gold;

            TSavedata._Gold = value;
            if (TSavedata._Gold <= 0)
                TSavedata._Gold = 0;
            if (before != TSavedata._Gold && PartyInventory.Ins != null)
                PartyInventory.Ins.GoldAni.Play("GetGold");

        }
        get
        {
            return TSavedata._Gold;
        }
    }
    /// <summary>
    /// Clamps to 0 and animates the same way as Gold, but plays the clip on SoulAni.
    /// </summary>
    public static int Soul
    {
        set
        {
            int before = TSavedata._Soul;

            TSavedata._Soul = value;
            if (TSavedata._Soul <= 0)
                TSavedata._Soul = 0;
            if (before != TSavedata._Soul && PartyInventory.Ins != null)
                PartyInventory.Ins.SoulAni.Play("GetGold");
        }
        get
        {
            return TSavedata._Soul;
        }
    }

    public static int _Horror;
    public static int Horror
    {
        // When the new value differs and the stored value is 0 or below, the stored value is reset
        // to 0 first. A negative stored value therefore counts as 0 in the delta shown below.
        set
        {
            if (_Horror != value)
                if (_Horror <= 0)
                    _Horror = 0;
            if (_Horror < value)
            {
                if (SceneManager.GetActiveScene().name == "Field") { }
                if (SceneManager.GetActiveScene().name == "Battle") { }
            }
            // MentalView receives the change (new minus old), not the total. For example, going
            // from 10 to 15 passes 5, and from 15 to 12 passes -3. Only one scene name can match,
            // so at most one view is updated.
            if (SceneManager.GetActiveScene().name == "Field" && FieldSystem.instance != null && FieldSystem.instance.LucyM != null)
                FieldSystem.instance.LucyM.MentalView(value - _Horror);
            if (SceneManager.GetActiveScene().name == "Battle" && BattleSystem.instance != null && BattleSystem.instance.lucyM != null)
                BattleSystem.instance.lucyM.MentalView(value - _Horror);
            // The incoming value is stored as given, with no clamping here.
            _Horror = value;
        }
        get
        {
            return _Horror;
        }
    }
    public static int MaxHorror;
    /// <summary>
    /// The setter writes only the base value, so reading back differs from what was set. For
    /// example, setting 3 with one passive MPR of 1 and SoulUpgrade.AP of 1 reads 5. The getter
    /// adds passive items, field buffs, Lucy's battle stats (only while a BattleSystem exists) and
    /// the soul upgrade.
    /// </summary>
    public static int AP
    {
        set { TSavedata._AP = value; }
        get
        {
            int plue = TSavedata._AP;

            foreach (var passive in PlayData.Passive)
            {
                plue += passive.ItemScript.PlusStat.MPR;
            }
            foreach (var buff in TSavedata.FieldBuffs)
            {
                plue += buff.PlusStat.MPR;

            }

            if (BattleSystem.instance != null)
            {
                plue += BattleSystem.instance.AllyTeam.LucyChar.GetStat.MPR;
            }

            plue += TSavedata.SoulUpgrade.AP;
            return plue;
        }
    }
    public static int MaxInventory;

    /// <summary>
    /// Read-only sum of the base _PartySpeed, passive and field buff spd, each party member's spd
    /// unless their Hp is exactly 0, Lucy's spd, and the soul upgrade SPD.
    /// </summary>
    public static int PartySpeed
    {
        get
        {
            int plue = TSavedata._PartySpeed;
            foreach (var passive in PlayData.Passive)
            {
                plue += passive.ItemScript.PlusStat.spd;
            }
            foreach (var buff in TSavedata.FieldBuffs)
            {
                plue += buff.PlusStat.spd;
            }

            foreach (var ally in PlayData.TSavedata.Party)
            {
                if (ally.Hp != 0)
                {
                    plue += ally.get_stat.spd;
                }
            }
            plue += TSavedata.LucyInfo.get_stat.spd;
            plue += TSavedata.SoulUpgrade.SPD;
            return plue;
        }
    }

    public static string BattleQueue;
    public static string BattleReward;
    public static string BattleMap;
    public static bool BattleCurse;

    public static string CheatChat;
    public static bool GameStarted;

    public static bool EnemyCastView;

    static List<BattleAlly> _SaveBattleallys = new List<BattleAlly>();


    /// <summary>
    /// Two base slots plus the soul upgrade bonus.
    /// </summary>
    public static int SkillSlot
    {
        get { return 2 + TSavedata.SoulUpgrade.SkillSlot; }
    }

    /// <summary>
    /// Returns a new list of the unlocked skills whose User equals CharID, taken from the rare pool
    /// or the normal pool.
    /// </summary>
    public static List<GDESkillData> GetMySkills(string CharID, bool Rare)
    {
        List<Skill> temp = new List<Skill>();
        List<GDESkillData> temp2 = new List<GDESkillData>();

        if (Rare)
        {
            foreach (var s in ALLRARESKILLLIST)
            {
                if (s.User == CharID)
                {
                    temp2.Add(s);
                }
            }
        }
        else
        {
            foreach (var s in ALLSKILLLIST)
            {
                if (s.User == CharID)
                {
                    temp2.Add(s);
                }
            }
        }

        return temp2;
    }

    /// <summary>
    /// The candidate list comes from GetMySkills and is a new list, so the in-place removal in
    /// RemoveOverlapSkill affects nothing else.
    /// </summary>
    public static List<GDESkillData> GetCharacterSkillNoOverLap(Character MyChar, bool Rare = false)
    {
        List<GDESkillData> temp = PlayData.GetMySkills(MyChar.KeyData, Rare);

        return RemoveOverlapSkill(MyChar, temp);
    }
    /// <summary>
    /// Removes candidates the character already owns too often and returns the same list, changed
    /// in place. The character's Skills plus BasicSkill are compared by KeyID.
    /// </summary>
    public static List<GDESkillData> RemoveOverlapSkill(Character MyChar, List<GDESkillData> SkillList)
    {

        List<GDESkillData> TempSkills = new List<GDESkillData>();
        TempSkills.AddRange(MyChar.Skills);
        TempSkills.Add(MyChar.BasicSkill);
        for (int i = 0; i < SkillList.Count; i++)
        {
            int a = 0;
            foreach (var s in TempSkills)
            {
                // A rare match sets the count straight to 3, so any rare skill already owned is
                // removed. A common skill is removed only from its third owned copy: two copies
                // give a = 2 and the skill is kept.
                if (SkillList[i].KeyID == s.KeyID)
                {
                    if (SkillList[i].Rare)
                        a = 3;
                    else
                        a++;
                }
            }
            if (a >= 3)
            {
                SkillList.Remove(SkillList[i]);
                // The removal shifts the next element into index i, so i steps back to examine it.
                i -= 1;
            }
        }
        return SkillList;
    }

    /// <summary>
    /// A Class of -1 means no item and returns an empty key. Otherwise the pool is every equipment
    /// item that is not switched off, not locked, and of the requested class number.
    /// </summary>
    public static string GetEquipRandom(int Class)
    {
        if (Class == -1) return string.Empty;
        List<ItemBase> EquipList = new List<ItemBase>();

        foreach (var item in ALLITEMLIST)
        {
            if (item.GetisEquip && !item.GetOff && !item.GetLock)
                if ((item as Item_Equip).ItemClassNum == Class)
                    EquipList.Add(item);
        }

        string Result;
        int roof = 0;
        while (true)
        {
            Result = EquipList.Random().itemkey;

            bool Afl = false;
            // Whether the pick is tracked depends on the class stored in the item's own data. Only
            // Unique (3) and Legendary (4) have a list of keys already handed out. For lower
            // classes Temp_List stays null, so the first pick is accepted.
            GameDataEditor.GDEItem_EquipData Temp_EquipData = new GameDataEditor.GDEItem_EquipData(Result);
            List<string> Temp_List = null;

            if (ItemClassToNum(Temp_EquipData.Itemclass.Key) == 3) Temp_List = PlayData.TSavedata.EquipList_Unique;
            if (ItemClassToNum(Temp_EquipData.Itemclass.Key) == 4) Temp_List = PlayData.TSavedata.EquipList_Legendary;
            if (Temp_List != null)
            {
                foreach (var s in Temp_List)
                {
                    if (s == Result) Afl = true;
                }
            }

            // A pick not yet in the list is recorded there so later calls skip it. The
            // null-conditional add covers the untracked classes.
            if (!Afl)
            {
                Temp_List?.Add(Result);
                break;
            }
            roof++;
            // From the 100th repeated pick onward the tracked list is cleared, so the next pick
            // cannot match and is accepted. The pool can then start handing out keys again.
            if (roof >= 100)
            {
                Temp_List.Clear();
            }
        }
        return Result;
    }

    /// <summary>
    /// Picks a random consumable of the given class that is not locked. Unlike GetEquipRandom, it
    /// keeps no history, so repeats are possible.
    /// </summary>
    public static string GetConsumeRandom(int Class)
    {
        if (Class == -1) return string.Empty;

        List<ItemBase> EquipList = new List<ItemBase>();

        foreach (var item in ALLITEMLIST)
        {
            if (item.Consume && !item.GetLock)
                if (item.ItemClassNum == Class)
                    EquipList.Add(item);
        }



        return EquipList.Random().itemkey;
    }

    /// <summary>
    /// Maps a class key to its rank, Common 0 to Legendary 4. Any other key gives 99.
    /// NumToItemClass below is its inverse and returns an empty string outside 0 to 4.
    /// </summary>
    public static int ItemClassToNum(string key)
    {
        if (key == GDEItemKeys.ItemClass_Common)
            return 0;
        if (key == GDEItemKeys.ItemClass_UnCommon)
            return 1;
        if (key == GDEItemKeys.ItemClass_Rare)
            return 2;
        if (key == GDEItemKeys.ItemClass_Unique)
            return 3;
        if (key == GDEItemKeys.ItemClass_Legendary)
            return 4;

        return 99;
    }

    public static string NumToItemClass(int Num)
    {
        switch (Num)
        {
            case 0:
                return GDEItemKeys.ItemClass_Common;
            case 1:
                return GDEItemKeys.ItemClass_UnCommon;
            case 2:
                return GDEItemKeys.ItemClass_Rare;
            case 3:
                return GDEItemKeys.ItemClass_Unique;
            case 4:
                return GDEItemKeys.ItemClass_Legendary;

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Starts from 2 draws and adds PlusDraw from passive items. While a BattleSystem exists, it
    /// also adds PlusDraw from every ally and from Lucy.
    /// </summary>
    public static int GetDraw
    {
        get
        {
            int PlusDraw = 0;

            PlusDraw += 2;

            if (PlusDraw <= 0) PlusDraw = 0;
            foreach (Item_Passive IP in PlayData.Passive)
            {
                PlusDraw += IP.ItemScript.PlusStat.PlusDraw;
            }

            if (BattleSystem.instance != null)
            {
                foreach (var ally in BattleSystem.instance.AllyList)
                {
                    PlusDraw += ally.GetStat.PlusDraw;
                }

                PlusDraw += BattleSystem.instance.AllyTeam.LucyChar.GetStat.PlusDraw;
            }

            return PlusDraw;
        }
    }

    public static GameObject BattleAllyObject;
    public static GameObject BattleDummyObject;
    public static GameObject BattleLucyObject;
    /// <summary>
    /// During battle this returns the live ally list. Otherwise it reuses one hidden object
    /// carrying four BattleAlly components and reassigns them to party members in party order.
    /// Repeated reads therefore return the same component instances with refreshed data.
    /// </summary>
    public static List<BattleAlly> Battleallys
    {
        get
        {
            if (BattleSystem.instance != null)
            {
                return BattleSystem.instance.AllyList;
            }
            else
            {
                List<BattleAlly> Temps = new List<BattleAlly>();
                // Unity's == also treats a destroyed object as null, so the holder is rebuilt if a
                // scene change destroyed it.
                if (BattleAllyObject == null)
                {
                    BattleAllyObject = new GameObject("BattleallysObject");
                    for (int i = 0; i < 4; i++)
                        BattleAllyObject.AddComponent<BattleAlly>();
                }
                for (int a = 0; a < TSavedata.Party.Count; a++)
                {
                    BattleAlly TEMP = BattleAllyObject.GetComponents<BattleAlly>()[a];
                    TEMP.Info = PlayData.TSavedata.Party[a];
                    TEMP.NullCheck = true;
                    // TempBattleTeam is read here before _SaveBattleallys is replaced at the end,
                    // so each read inits the team from the ally list saved by the previous read.
                    TEMP.MyTeam = TempBattleTeam;
                    TEMP.Skills = Skill.CharToSkills(TEMP, TempBattleTeam);
                    TEMP.BasicSkill = (Skill.TempSkill(TEMP.Info.BasicSkill.Key, TEMP, TempBattleTeam));

                    Temps.Add(TEMP);
                }
                // Saved for TempBattleTeam, which inits its team from this list.
                _SaveBattleallys = Temps;
                return Temps;
            }
        }
    }
    static List<BattleChar> _SaveBattleLucy = new List<BattleChar>();
    /// <summary>
    /// During battle this returns the live Lucy character. Otherwise it reads TempBattleTeam, which
    /// inits that team again on every access.
    /// </summary>
    public static BattleChar BattleLucy
    {
        get
        {
            if (BattleSystem.instance != null)
            {
                return BattleSystem.instance.AllyTeam.LucyChar;
            }
            else
            {
                return TempBattleTeam.LucyChar;
            }
        }
    }

    public static GameObject CharEquipObject;
    /// <summary>
    /// Keeps an inactive holder with four CharEquipPreset instances loaded from Resources. On each
    /// read it rebuilds the first Party.Count of them from the members' equipment, in party order.
    /// </summary>
    public static List<CharEquipInven> CharEquips
    {
        get
        {
            List<CharEquipInven> Temps = new List<CharEquipInven>();

            if (CharEquipObject == null)
            {
                CharEquipObject = new GameObject("CharEquipObject");
                CharEquipObject.SetActive(false);
                for (int i = 0; i < 4; i++)
                    GameObject.Instantiate(Resources.Load("Prefebs/CharEquipPreset"), CharEquipObject.transform);
            }
            for (int a = 0; a < TSavedata.Party.Count; a++)
            {
                // Passing true includes inactive children; without it nothing would be found,
                // because the holder is deactivated.
                CharEquipInven TEMP = CharEquipObject.GetComponentsInChildren<CharEquipInven>(true)[a];
                TEMP.Nomanager = true;
                TEMP.CreateInven(PlayData.TSavedata.Party[a].Equip);
                TEMP.Info = PlayData.TSavedata.Party[a];

                Temps.Add(TEMP);
            }

            return Temps;
        }
    }

    static BattleTeam G_TempBattleTeam;
    /// <summary>
    /// The team object is created once, but init runs on every read with the saved allies cast to
    /// BattleChar. Each read therefore reflects the latest _SaveBattleallys.
    /// </summary>
    public static BattleTeam TempBattleTeam
    {
        get
        {
            if (G_TempBattleTeam == null)
            {
                G_TempBattleTeam = new BattleTeam();
            }
            G_TempBattleTeam.init(_SaveBattleallys.Cast<BattleChar>().ToList(), true);
            return G_TempBattleTeam;
        }
    }

    public static BattleAlly BattleDummy
    {
        get { return TempBattleTeam.DummyCharAlly; }
    }
    /// <summary>
    /// Builds a character from database data at full health and wraps it in a BattleAlly on the
    /// temporary team. BattleInfo is whatever BattleSystem.instance is at the time, which can be
    /// null outside battle.
    /// </summary>
    public static BattleAlly TempBattleChar(GameDataEditor.GDECharacterData CData)
    {
        Character c = new Character();
        c.Set_AllyData(CData);
        c.Hp = c.get_stat.maxhp;

        return new BattleAlly
        {
            Info = c,
            NullCheck = true,
            MyTeam = TempBattleTeam,
            BattleInfo = BattleSystem.instance,
        };
    }

    /// <summary>
    /// This overload adds the buff to TSavedata.LucyBuffs, while the Buff overload adds to
    /// FieldBuffs. Only FieldBuffs feed the AP and PartySpeed sums in this class.
    /// </summary>
    public static void FieldBuffAdd(string key)
    {
        var Temp_Data = new GameDataEditor.GDEBuffData(key);
        Buff TempBuff = Buff.DataToBuff(Temp_Data, null, null, -1, false);
        TempBuff.Init();
        TSavedata.LucyBuffs.Add(TempBuff);
    }

    public static void FieldBuffAdd(Buff buff)
    {
        buff.Init();
        TSavedata.FieldBuffs.Add(buff);
    }


    /// <summary>
    /// Picks a random unlocked Lucy skill meant for Lucy and records its key so later calls skip
    /// it. Picks that are locked and not unlocked, marked NoDrop, or already recorded are skipped.
    /// </summary>
    public static string LucyRandomSkill()
    {
        List<GDESkillData> TempSkill = new List<GDESkillData>();
        foreach (var Skill in ALLSKILLLIST)
        {
            if (Skill.Category.Key == GDEItemKeys.SkillCategory_LucySkill && Skill.User == "Lucy")
                TempSkill.Add(Skill);
        }

        int overrun = 0;
        while (true)
        {
            overrun++;
            // From the 100th attempt onward the record is cleared on each pass, so an
            // already-given skill becomes acceptable again. For example, if every candidate has
            // been recorded, the 100th attempt is accepted unless that pick is locked or NoDrop.
            if (overrun >= 100)
            {
                TSavedata.LucySkillList_Legendary.Clear();
            }
            GDESkillData Temp = TempSkill.Random();
            if (Temp.Lock && !SaveManager.IsUnlock(Temp.Key)) continue;
            if (Temp.NoDrop) continue;

            // List.Find returns null for strings when nothing matches, so a non-null result means
            // the key was already given.
            if (TSavedata.LucySkillList_Legendary.Find(str => str == Temp.Key) != null) continue;

            TSavedata.LucySkillList_Legendary.Add(Temp.Key);

            return Temp.Key;
        }
    }

    /// <summary>
    /// Draws from the unlocked skill list until a pick is public, not locked-and-not-unlocked, and
    /// not NoDrop. It keeps no history, so the same key can come back.
    /// </summary>
    public static string PublicRandomSkill()
    {
        while (true)
        {
            GDESkillData Temp = ALLSKILLLIST.Random();
            if (Temp.Lock && !SaveManager.IsUnlock(Temp.Key)) continue;
            if (Temp.NoDrop) continue;
            if (Temp.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                return Temp.Key;
        }
    }

    public static void init()
    {
        // The catalogs are loaded once per process; later runs reuse them.
        if (!_DatabaseInit)
        {
            DataBaseInit();
            _DatabaseInit = true;
        }


        EnemyCastView = false;

        if (TSavedata == null)
            TSavedata = new TempSaveData();

        TSavedata.LucyInfo = new Character();
        TSavedata.LucyInfo.LucyInit();

        TSavedata.Party = new List<Character>();

        TSavedata.Inventory = new List<ItemBase>();

        TSavedata.PassiveList = new List<string>();
        TSavedata.ActiveList = new List<string>();

        TSavedata.EquipList_Legendary = new List<string>();
        TSavedata.LucySkillList_Legendary = new List<string>();

        TSavedata.EquipList_Unique = new List<string>();
        TSavedata.RareEventLList = new List<string>();

        TSavedata.Passive_Itembase = new List<ItemBase>();


        TSavedata.DonAliveChars = new List<string>();
        TSavedata.SoulUpgrade = new PartySoulUpgrade();
        TSavedata.FieldBuffs = new List<Buff>();
        TSavedata.LucySkills = new List<string>();

        TSavedata.CampDialogueKeys = new List<string>();

        PlayData.CautionBuffs = new List<string>();

        WorkinprogressSkill = new GDESkillData(GDEItemKeys.Skill_ES_DefultAttack);

        // Written through the properties: the Gold and Soul setters may play their gain animation
        // when an inventory UI exists, and the AP setter writes only the base value.
        Gold = 99999;
        Soul = 99999;
        AP = 99999;

        // Goes through the Horror setter, so in the Field or Battle scene the mental view receives
        // the change to 0.
        PlayData.Horror = 0;
        PlayData.MaxHorror = 60;
        TSavedata.StageNum = 0;

        MaxInventory = 18; //18칸
        BattleQueue = string.Empty;
        BattleReward = string.Empty;
        BattleMap = string.Empty;

        TSavedata.GameStarted = false;
        PlayData.GameStarted = false;

        TSavedata._PartySpeed = 0;
        TSavedata.item_StraightFlushPer = 0;
        TSavedata.Item_FoxOrb = 0;
        TSavedata.PhoenixKick = 0;
        TSavedata.Phoenix6 = false;

        PlayData.RunPlayTime.Reset();
        PlayData.RunPlayTime.Start();

        TSavedata.IdentifyItems = new List<string>();

        TSavedata.GameClear = false;

        PotionImages = new List<PotionSprite>();
        ScrollImages = new List<ScrollSprite>();
        List<string> Pkeys = new List<string>();
        List<string> Skeys = new List<string>();
        // The potion and scroll keys are paired with shuffled sprite lists, so each key gets a
        // random image in every run. Each sprite list must have at least as many entries as there
        // are keys.
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Potions, out Pkeys);
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Scroll, out Skeys);

        GDEImageDatasData PData = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_Potions);
        GDEImageDatasData SData = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_Scrolls);
        List<Sprite> PS = new List<Sprite>();
        List<Sprite> SS = new List<Sprite>();
        PS.AddRange(PData.Sprites);
        SS.AddRange(SData.Sprites);
        PS = Misc.Shuffle(PS);
        SS = Misc.Shuffle(SS);

        for (int i = 0; i < Pkeys.Count; i++)
        {

            PotionImages.Add(new PotionSprite(Pkeys[i], PS[i]));
        }
        for (int i = 0; i < Skeys.Count; i++)
        {
            ScrollImages.Add(new ScrollSprite(Skeys[i], SS[i]));
        }
        // The inventory holds MaxInventory null slots, so its Count is fixed and an empty slot is
        // null. FindItem and other slot code rely on this layout.
        for (int i = 0; i < MaxInventory; i++)
            TSavedata.Inventory.Add(null);

        // Three empty passive slots. The Passive property skips them.
        for (int i = 0; i < 3; i++)
            TSavedata.Passive_Itembase.Add(null);

        // Needs the catalogs loaded above, because it draws from ALLSKILLLIST and ALLITEMLIST.
        StoreNewItem();

        if (PartyInventory.Ins != null)
        {
            PartyInventory.Ins.UpdateInvenUI();

        }
        else
            PartyInventory.Init();
        SaveManager.AudioInit();

        // Refreshes the unlock offers and saves the save data.
        ArkUnlockUpdate();
    }
    private static bool _DatabaseInit;
    /// <summary>
    /// Splits the skill schema into a rare pool and a normal pool. Empty keys and NoDrop skills are
    /// skipped, and each KeyID is set to its Key so the overlap checks can compare by KeyID.
    /// </summary>
    public static void DataBaseInit()
    {
        List<string> SkillKeys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Skill, out SkillKeys);
        _ALLSKILLLIST = new List<GDESkillData>();
        foreach (var s in SkillKeys)
        {
            if (s == string.Empty) continue;
            var Skill = new GDESkillData(s);
            if (Skill.NoDrop) continue;
            {
                Skill.KeyID = Skill.Key;
                if (Skill.Rare)
                {
                    _ALLRARESKILLLIST.Add(Skill);
                }
                else
                {
                    _ALLSKILLLIST.Add(Skill);
                }
            }
        }
        List<string> equipkeys = new List<string>();
        List<string> activekeys = new List<string>();
        List<string> consumkeys = new List<string>();
        List<string> passkeys = new List<string>();
        List<string> Pkeys = new List<string>();

        List<string> Itemkeys = new List<string>();

        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Equip, out equipkeys);
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Active, out activekeys);
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Consume, out consumkeys);
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Passive, out passkeys);
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Potions, out Pkeys);

        Itemkeys.AddRange(equipkeys);
        Itemkeys.AddRange(activekeys);
        Itemkeys.AddRange(consumkeys);
        Itemkeys.AddRange(passkeys);
        Itemkeys.AddRange(Pkeys);

        ALLITEMLIST = new List<ItemBase>();
        // One ItemBase is built for each key, so ALLITEMLIST has one entry per key across all five
        // schemas.
        foreach (var key in Itemkeys)
        {
            ALLITEMLIST.Add(ItemBase.GetItem(key));
        }
    }

    /// <summary>
    /// Rebuilds the store from scratch. It tops bread up to five in total, then adds fixed stock,
    /// one random equipment item and three public skills.
    /// </summary>
    public static void StoreNewItem()
    {
        StoreItems.Clear();

        GDEItemArrayData ArkArray = new GDEItemArrayData(GDEItemKeys.ItemArray_ArkShop);

        int Plus5 = 5;
        // Subtracts the bread already held. For example, holding 2 stocks 3 and holding 5 or more
        // stocks none.
        Plus5 -= PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread);
        if (Plus5 >= 1)
        {
            StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, Plus5));
        }

        StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key, 1));
        StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_Herb, 3));
        StoreItems.Add(ItemBase.GetItem(GDEItemKeys.Item_Consume_SodaWater, 3));

        GDERandomDropData RandomDrop = new GDERandomDropData(GDEItemKeys.RandomDrop_ArkStoreRandomDrop);

        // The class comes from the store's random drop table and is passed to GetEquipRandom, so
        // Unique and Legendary picks are recorded for the run.
        StoreItems.Add(ItemBase.GetItem(GetEquipRandom(Misc.RandomDropToClass(RandomDrop))));


        for (int i = 0; i < 3; i++)
        {
            // Draws until a public-category skill that is not locked-and-not-unlocked comes up.
            // The three picks are independent, so the same skill can appear more than once.
            while (true)
            {
                GDESkillData Temp = ALLSKILLLIST.Random();
                if (Temp.Lock && !SaveManager.IsUnlock(Temp.Key)) continue;
                if (Temp.Category != null && Temp.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                {
                    StoreItems.Add(ItemBase.GetItem(Temp));
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Removes from the given list every key already in the save's UnlockItems and returns the same
    /// list, changed in place. For example, ["a","b"] with "a" unlocked becomes ["b"].
    /// </summary>
    public static List<string> UnlockCheck(List<string> keys)
    {
        for (int i = 0; i < keys.Count; i++)
        {

            if (SaveManager.NowData.unlockList.UnlockItems.Find(str => str == keys[i]) != null)
            {
                keys.RemoveAt(i);
                // Stepping back keeps the element that moved into index i from being skipped.
                i--;
            }
        }

        return keys;
    }

    /// <summary>
    /// Adds one random equipment key to the offered equipment list. Candidates are enabled, still
    /// locked, not special-unlock, and not already offered, so two calls in a row add two different
    /// keys.
    /// </summary>
    public static void AddEquipUnlock()
    {

        List<ItemBase> temps = new List<ItemBase>();
        temps = new List<ItemBase>();
        foreach (var key in ALLITEMLIST)
        {
            if (key.GetOff) continue;
            if (!key.GetLock) continue;
            if (!key.GetisEquip) continue;
            if (key.GetSpecialUnlock) continue;
            if (SaveManager.NowData.unlockList.EquipKey.Find(a => a == key.itemkey) != null) continue;

            temps.Add(key);
        }
        if (temps.Count != 0)
        {
            ItemBase TempR = temps.Random();
            SaveManager.NowData.unlockList.EquipKey.Add(TempR.itemkey);
            temps.Remove(TempR);
        }
    }

    /// <summary>
    /// Prunes the offered lists of keys already unlocked, then refills them. Skill offers are
    /// refilled only when both skill lists are empty, and item offers only when both equipment and
    /// passive lists are empty. The save is written in every case.
    /// </summary>
    public static void ArkUnlockUpdate()
    {
        SaveManager.NowData.unlockList.EquipKey = UnlockCheck(SaveManager.NowData.unlockList.EquipKey);
        SaveManager.NowData.unlockList.PassiveKey = UnlockCheck(SaveManager.NowData.unlockList.PassiveKey);
        SaveManager.NowData.unlockList.LucySkillKey = UnlockCheck(SaveManager.NowData.unlockList.LucySkillKey);
        SaveManager.NowData.unlockList.PublicSkillKey = UnlockCheck(SaveManager.NowData.unlockList.PublicSkillKey);

        if (SaveManager.NowData.unlockList.LucySkillKey.Count == 0 && SaveManager.NowData.unlockList.PublicSkillKey.Count == 0)
        {
            List<GDESkillData> temps = new List<GDESkillData>();
            List<GDESkillData> tempss = new List<GDESkillData>();
            temps = new List<GDESkillData>();

            foreach (var key in _ALLSKILLLIST)
            {
                if (key.Category.Key != GDEItemKeys.SkillCategory_LucySkill) continue;
                // Only skills that are still locked are offered; already-unlocked ones are
                // skipped.
                if (Skill.GetLock(key.KeyID) == false) continue;
                if (key.User != "Lucy") continue;
                temps.Add(new GDESkillData(key.KeyID));
            }
            for (int i = 0; i < 1; i++)
            {
                if (temps.Count != 0)
                {
                    GDESkillData TempS = temps.Random();

                    SaveManager.NowData.unlockList.LucySkillKey.Add(TempS.Key);
                    temps.Remove(TempS);
                }
            }
            tempss = new List<GDESkillData>();

            // The second skill pool holds locked public skills plus locked Lucy skills whose User
            // is LucyDraw or LucyDraw3. Up to two distinct picks go to PublicSkillKey.
            foreach (var key in _ALLSKILLLIST)
            {
                if (key.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                {
                    if (Skill.GetLock(key.KeyID) == false) continue;
                    tempss.Add(new GDESkillData(key.KeyID));
                }
                else if (key.Category.Key == GDEItemKeys.SkillCategory_LucySkill)
                {
                    if (Skill.GetLock(key.KeyID) == false) continue;

                    if (key.User == "LucyDraw3" || key.User == "LucyDraw")
                    {
                        tempss.Add(new GDESkillData(key.KeyID));

                    }
                }

            }
            for (int i = 0; i < 2; i++)
            {
                if (tempss.Count != 0)
                {
                    var TempS = tempss.Random();
                    SaveManager.NowData.unlockList.PublicSkillKey.Add(TempS.Key);
                    tempss.Remove(TempS);
                }
            }
        }

        if (SaveManager.NowData.unlockList.EquipKey.Count == 0 && SaveManager.NowData.unlockList.PassiveKey.Count == 0)
        {
            List<ItemBase> TempPassives = new List<ItemBase>();
            for (int i = 0; i < 2; i++)
            {
                AddEquipUnlock();
            }
            TempPassives = new List<ItemBase>();
            foreach (var key in ALLITEMLIST)
            {
                if (key is Item_Passive)
                {
                    if (key.GetOff) continue;
                    if (!key.GetLock) continue;
                    if (key.GetSpecialUnlock) continue;
                    TempPassives.Add(key);
                }
            }
            for (int i = 0; i < 1; i++)
            {
                if (TempPassives.Count != 0)
                {
                    ItemBase TempR = TempPassives.Random();
                    SaveManager.NowData.unlockList.PassiveKey.Add(TempR.itemkey);
                    TempPassives.Remove(TempR);
                }
            }


            // Totals all four offer lists after the refill. For example, with no skill refill and
            // one public skill still offered, two equipment keys plus one passive make 4 and
            // nothing more is added. If no passive could be added, the total is 3 and two more
            // equipment keys are offered.
            int unlocksum = 0;
            unlocksum += SaveManager.NowData.unlockList.PassiveKey.Count;
            unlocksum += SaveManager.NowData.unlockList.LucySkillKey.Count;
            unlocksum += SaveManager.NowData.unlockList.PublicSkillKey.Count;
            unlocksum += SaveManager.NowData.unlockList.EquipKey.Count;
            if (unlocksum < 4)
            {
                for (int i = 0; i < 2; i++)
                {
                    AddEquipUnlock();
                }
            }
        }
        SaveManager.savemanager.Save();
    }



    /// <summary>
    /// Returns the first inventory slot index holding the key, or -1. Empty slots are null and
    /// skipped.
    /// </summary>
    public static int FindItem(string Key)
    {
        for (int i = 0; i < TSavedata.Inventory.Count; i++)
        {
            if (TSavedata.Inventory[i] != null)
            {
                if (TSavedata.Inventory[i].itemkey == Key)
                    return i;
            }
        }
        return -1;
    }

}
