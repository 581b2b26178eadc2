/*
 * Keeps a fixed-length list of item entries for one UI window, shows it as slot and item objects
 * under Align, and rolls random reward item lists from reward data. CreateInven builds one slot
 * per list entry and then assigns InventoryItems. That setter calls ItemUpdateFromInven, which
 * destroys and rebuilds the item objects, and most later add, delete and use methods end with the
 * same rebuild. Adding first tries to merge into a partial stack and then takes the first null
 * entry, so adding never grows the list. The static Reward and StoreBuy helpers open the reward
 * window, and ToInventory moves its contents into the party inventory and destroys the window once
 * it is empty.
 */
using DarkTonic.MasterAudio;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using System.Linq;
using Spine.Unity;

public class InventoryManager : MonoBehaviour
{

    /// <summary>
    /// Backing list for InventoryItems; index i matches child i of Align, and null entries are
    /// empty slots.
    /// </summary>
    List<ItemBase> _items;
    /// <summary>
    /// Snapshot of the list, replaced with a DeepCopy at the end of every ItemUpdateFromInven that
    /// sees a non-null list.
    /// </summary>
    public List<ItemBase> _BeforeItems;
    /// <summary>
    /// Parent of the slot objects; the rebuild finds the slot for entry i by child index, so it
    /// needs at least as many children as the list has entries.
    /// </summary>
    public GameObject Align;
    [HideInInspector]
    public GameObject ItemPrefeb;
    [HideInInspector]
    public GameObject SlotPrefeb;
    /// <summary>
    /// Equip, OutEquip, ItemView and PassiveOnly are read only by OnDropSlot to decide which items
    /// a slot in this window returns false for.
    /// </summary>
    public bool Equip = false;
    public bool OutEquip = false;
    public bool ItemView = false;
    public bool PassiveOnly = false;
    /// <summary>
    /// When set, CreateInven makes each slot image fully transparent.
    /// </summary>
    public bool NoSlot = false;
    public MonoBehaviour UseScript;
    /// <summary>
    /// When set, the rebuild leaves each item's MyManager unchanged.
    /// </summary>
    public bool Nomanager = false;
    public List<ItemBase> InventoryItems
    {
        get { return _items; }
        // Assigning a list always triggers a full rebuild of the item objects.
        set
        {
            _items = value;
            //인벤토리가 바껴도 아이템의 매니저는 바뀌면 안된다. 드랍했을때 주인이 파티인벤토리가 되면 슬롯추가가 작동이 안됨
            ItemUpdateFromInven();
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }
    /// <summary>
    /// Empty virtual hook that derived windows can override; the base class never calls it.
    /// </summary>
    public virtual void UseScriptFunc(ItemObject itemob)
    {

    }
    /// <summary>
    /// Opens the reward window with the items and moves them straight into the party inventory;
    /// ToInventory destroys the window only if everything fit, so leftovers stay visible.
    /// </summary>
    public static void StoreBuy( List<ItemBase> Items)
    {

        GameObject RewardObject = UIManager.InstantiateActive(UIManager.inst.RewardUI);
        RewardObject.GetComponent<InventoryManager>().CreateInven(Items);
        var invenm = RewardObject.GetComponent<InventoryManager>();
        invenm.ToInventory();
    }

    /// <summary>
    /// Only shows the items in a reward window; the player collects them from there.
    /// </summary>
    public static void Reward(List<ItemBase> Items)
    {

        GameObject RewardObject = UIManager.InstantiateActive(UIManager.inst.RewardUI);
        RewardObject.GetComponent<InventoryManager>().CreateInven(Items);
    }


    /// <summary>
    /// Wraps the single item in a one-entry list so it goes through the same CreateInven path.
    /// </summary>
    public static void Reward(ItemBase Item)
    {
        GameObject RewardObject = UIManager.InstantiateActive(UIManager.inst.RewardUI);
        List<ItemBase> SingleItem = new List<ItemBase>();
        SingleItem.Add(Item);
        RewardObject.GetComponent<InventoryManager>().CreateInven(SingleItem);
    }
    /// <summary>
    /// Rolls the items for the reward key with default options and shows them.
    /// </summary>
    public static void Reward(string rewardkey)
    {
        Reward(RewardKey(rewardkey));
    }
    /// <summary>
    /// Builds a reward list from the reward record: random picks of different item types, the
    /// record's fixed item lists, chance-based enchants and curses on equipment, one level of
    /// extended rewards, and a stage-based soul adjustment. It also writes to PlayData.TSavedata's
    /// passive and active lists so the same passive or active is not rolled again until the pool is
    /// used up.
    /// </summary>
    public static List<ItemBase> RewardKey(string rewardkey, bool isExtended = false, bool SoulStoneMulty = false)
    {
        // An empty key gives an empty list and reads no reward data.
        if (rewardkey == string.Empty)
        {
            return new List<ItemBase>();
        }
        GDERewardData Reward = new GDERewardData(rewardkey);
        List<ItemBase> items = new List<ItemBase>();
        // The upper bound gets +1 because the int Random.Range excludes its max; ItemNum (2,4)
        // gives 2, 3 or 4 random picks.
        int ItemNum = UnityEngine.Random.Range((int)Reward.ItemNum.x, (int)Reward.ItemNum.y + 1);
        List<string> SelectTypes = new List<string>();
        // Every ITEMTYPE name starts as a candidate type; names are matched against the reward
        // record's dictionary keys.
        for (int i = 0; i < Enum.GetNames(typeof(ITEMTYPE)).Length; i++)
        {
            SelectTypes.Add(Enum.GetNames(typeof(ITEMTYPE))[i]);
        }
        // The reward record is read as a key to value dictionary so each type name can look up its
        // own field and value kind.
        var dict = Reward.SaveToDict();
        for (int z = 0; z < ItemNum; z++)
        {
            // Each pick gets up to 300 draws of a type; if no drawn type yields an item in that
            // time, this pick adds nothing.
            int Timeout = 300;
            while (true)
            {
                Timeout--;
                if (Timeout <= 0)
                {
                    break;
                }
                string Selected = SelectTypes.Random();
                bool SelectedItem = false;


                foreach (KeyValuePair<string, object> item in dict)
                {
                    if (item.Key == Selected)
                    {
                        // Range fields hold x and y as the amount range and z as the percent
                        // chance; z 30 passes when the 0 to 99 roll is below 30.
                        if (item.Value is Dictionary<string, object>)
                        {
                            Dictionary<string, object> indict = (Dictionary<string, object>)item.Value;
                            Vector3 NextInt = new Vector3();
                            // The nested values are cast directly to float, so these entries must
                            // hold floats under keys x, y and z.
                            NextInt.x = (float)indict["x"];
                            NextInt.y = (float)indict["y"];
                            NextInt.z = (float)indict["z"];
                            if (UnityEngine.Random.Range(0, 100) < NextInt.z)
                            {
                                string key = null;
                                switch (item.Key)
                                {
                                    case "Gold":
                                        key = GDEItemKeys.Item_Misc_Gold;
                                        break;
                                    case "Soul":
                                        key = GDEItemKeys.Item_Misc_Soul;
                                        break;
                                    case "Heal":
                                        key = GDEItemKeys.Item_Consume_Bread;
                                        break;
                                    case "TimeMoney":
                                        key = GDEItemKeys.Item_Misc_TimeMoney;
                                        break;
                                    case "ItemKey":
                                        key = GDEItemKeys.Item_Misc_Item_Key;
                                        break;
                                }
                                // The int Random.Range excludes y, so x 10 and y 15 gives 10 to
                                // 14, and equal bounds give x.
                                items.Add(ItemBase.GetItem(key, UnityEngine.Random.Range((int)NextInt.x, (int)NextInt.y)));
                                SelectedItem = true;
                            }
                            // Leaves the dictionary scan whether or not the chance roll passed; a
                            // failed roll sends the while loop to draw another type.
                            break;
                        }
                        if (item.Key == "Equip")
                        {
                            if (Reward.Equip != null)
                            {
                                // Misc.RandomDropToClass returns -1 when no class is chosen, and
                                // then nothing is added for this draw.
                                int EquipClass = Misc.RandomDropToClass(Reward.Equip);

                                if (EquipClass != -1)
                                {

                                    items.Add(ItemBase.GetItem(PlayData.GetEquipRandom(EquipClass)));
                                    SelectedItem = true;
                                }
                            }
                        }
                        if (item.Key == "Consume")
                        {
                            if (Reward.Consume != null)
                            {
                                int EquipClass = Misc.RandomDropToClass(Reward.Consume);
                                if (EquipClass != -1)
                                {

                                    items.Add(ItemBase.GetItem(PlayData.GetConsumeRandom(EquipClass)));
                                    SelectedItem = true;
                                }
                            }
                        }
                        // Int fields are a percent chance for one item of the named kind; like the
                        // range fields, the scan ends here whether the roll passed or not.
                        if (item.Value is int)
                        {
                            if (UnityEngine.Random.Range(0, 100) < (int)item.Value)
                            {
                                bool SkilltypeValue = false;
                                string itempint = null;
                                switch (item.Key)
                                {
                                    case "Passive":
                                        itempint = GDESchemaKeys.Item_Passive;
                                        break;
                                    case "Active":
                                        itempint = GDESchemaKeys.Item_Active;
                                        break;
                                    case "PublicSkill":
                                        SkilltypeValue = true;
                                        break;
                                    case "Potions":
                                        itempint = GDESchemaKeys.Item_Potions;

                                        break;
                                    case "Scroll":
                                        itempint = GDESchemaKeys.Item_Scroll;
                                        break;
                                }
                                // Keeps drawing random skills until one passes the filter:
                                // Lucy-category skills whose User is "Lucy" on the
                                // Misc.RandomPer(100, 3) branch, and public-category skills
                                // otherwise.
                                if (SkilltypeValue)
                                {
                                    while (true)
                                    {
                                        if (Misc.RandomPer(100, 3))
                                        {
                                            var skillkey = PlayData.ALLSKILLLIST.Random();
                                            if (skillkey.Category.Key == GDEItemKeys.SkillCategory_LucySkill && skillkey.User == "Lucy")
                                            {
                                                items.Add((ItemBase)ItemBase.GetItem(skillkey));
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            var skillkey = PlayData.ALLSKILLLIST.Random();
                                            if (skillkey.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                                            {
                                                items.Add((ItemBase)ItemBase.GetItem(skillkey));
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    List<string> AllData2 = new List<string>();
                                    // Pool of every key in the chosen schema; the extra entries
                                    // below raise the share of draws for the heal potion and for
                                    // the identify and uncurse scrolls.
                                    GDEDataManager.GetAllDataKeysBySchema(itempint, out AllData2);
                                    switch (item.Key)
                                    {
                                        case "Potions":
                                            AllData2.Add(GDEItemKeys.Item_Potions_Potion_heal);
                                            AllData2.Add(GDEItemKeys.Item_Potions_Potion_heal);
                                            break;
                                        case "Scroll":
                                            AllData2.Add(GDEItemKeys.Item_Scroll_Scroll_Identify);
                                            AllData2.Add(GDEItemKeys.Item_Scroll_Scroll_Identify);
                                            AllData2.Add(GDEItemKeys.Item_Scroll_Scroll_Identify);
                                            AllData2.Add(GDEItemKeys.Item_Scroll_Scroll_Uncurse);
                                            AllData2.Add(GDEItemKeys.Item_Scroll_Scroll_Uncurse);
                                            break;
                                    }
                                    string key;
                                    // Redraws until a key is accepted. The six listed keys are
                                    // also rejected when Misc.RandomPer(100, 50) holds, and any
                                    // key is rejected if ALLITEMLIST marks it locked or it is
                                    // already in the saved active or passive list, whatever the
                                    // item type.
                                    while (true)
                                    {
                                        key = AllData2.Random();
                                        bool continueBool = false;
                                        if (key == GDEItemKeys.Item_Potions_Potion_Oblivion || key == GDEItemKeys.Item_Potions_Potion_transformatin || key == GDEItemKeys.Item_Potions_Potion_Enegy || key == GDEItemKeys.Item_Potions_Potion_Devil || key == GDEItemKeys.Item_Scroll_Scroll_Purification || key == GDEItemKeys.Item_Scroll_Scroll_Mapping)
                                        {
                                            if (Misc.RandomPer(100, 50))
                                            {
                                                continueBool = true;
                                            }
                                        }
                                        foreach (var a in PlayData.ALLITEMLIST)
                                        {
                                            if (a.itemkey == key && a.GetLock)
                                            {
                                                continueBool = true;
                                            }
                                        }
                                        foreach (var a in PlayData.TSavedata.ActiveList)
                                        {
                                            if (a == key)
                                            {
                                                continueBool = true;
                                            }

                                        }
                                        foreach (var a in PlayData.TSavedata.PassiveList)
                                        {

                                            if (a == key)
                                            {
                                                continueBool = true;
                                            }
                                        }
                                        if (!continueBool)
                                        {
                                            break;
                                        }
                                    }
                                    // Records rolled passives and actives so later rewards skip
                                    // them.
                                    switch (item.Key)
                                    {
                                        case "Passive":
                                            PlayData.TSavedata.PassiveList.Add(key);
                                            break;
                                        case "Active":
                                            PlayData.TSavedata.ActiveList.Add(key);
                                            break;
                                    }
                                    List<string> EachData = new List<string>();
                                    GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Passive, out EachData);
                                    List<string> EachData2 = new List<string>();
                                    GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Active, out EachData2);
                                    // Counts passives that are marked Lock and not yet unlocked in
                                    // the save; they can never be rolled, so they don't count
                                    // toward the pool size.
                                    int LockPassive = 0;
                                    foreach (var pas in EachData)
                                    {
                                        if (new GDEItem_PassiveData(pas).Lock && !SaveManager.IsUnlock(pas))
                                        {
                                            LockPassive++;
                                        }
                                    }
                                    // Clears the passive history once it covers the rollable pool,
                                    // so rolling can continue; with 40 passives and 5 still
                                    // locked, it clears at 35 entries.
                                    if (PlayData.TSavedata.PassiveList.Count >= EachData.Count - LockPassive)
                                    {
                                        PlayData.TSavedata.PassiveList.Clear();
                                    }
                                    if (PlayData.TSavedata.ActiveList.Count >= EachData2.Count)
                                    {
                                        PlayData.TSavedata.ActiveList.Clear();
                                    }
                                    items.Add(ItemBase.GetItem(key));
                                }
                                SelectedItem = true;
                            }
                            break;
                        }
                    }
                }

                if (SelectedItem)
                {
                    // A successful Passive, Active or Equip removes all three from the candidates,
                    // so one call gives at most one item from that group through this loop; other
                    // types are removed one at a time.
                    if (Selected == "Passive" || Selected == "Active" || Selected == "Equip")
                    {
                        SelectTypes.Remove("Passive");
                        SelectTypes.Remove("Active");
                        SelectTypes.Remove("Equip");
                    }
                    else
                    {
                        SelectTypes.Remove(Selected);
                    }
                    break;
                }
            }
        }
        // The reward record's fixed item lists are added on every call, after the random picks.
        if (Reward.Item_Consume != null)
        {
            foreach (GDEItem_ConsumeData data in Reward.Item_Consume)
            {
                items.Add(ItemBase.GetItem(data.Key));
            }


        }
        if (Reward.Item_Equip != null)
        {
            foreach (GDEItem_EquipData data in Reward.Item_Equip)
            {

                items.Add(ItemBase.GetItem(data.Key));
            }

        }
        if (Reward.Item_Passive != null)
        {
            foreach (GDEItem_PassiveData data in Reward.Item_Passive)
            {

                items.Add(ItemBase.GetItem(data.Key));
            }

        }
        if (!Misc.NullCheck(Reward.Item_PublicSkill))
        {
            items.Add((ItemBase)ItemBase.GetItem(Reward.Item_PublicSkill));

        }

        // Applies to every equipment item collected so far, including the fixed ones, but not to
        // extended rewards, which are rolled in their own call.
        foreach (ItemBase item in items)
        {
            if (item is Item_Equip)
            {
                bool SurgeStoneBool = false;
                if (PlayData.Passive.Find((Item_Passive a) => a.itemkey == GDEItemKeys.Item_Passive_SurgeStone) != null)
                {
                    SurgeStoneBool = true;
                }
                // EnchantPer rises from 17 to 27 when the party holds the SurgeStone passive.
                int EnchantPer = 17;
                if (SurgeStoneBool)
                {
                    EnchantPer = 27;
                }
                if (item.itemkey != GDEItemKeys.Item_Equip_RabbitMask) //퍼센트, 무조건 안붙게 되어있음
                {
                    if (Misc.RandomPer(100, EnchantPer))
                    {
                        Item_Equip EquipItem = new Item_Equip();
                        EquipItem = item as Item_Equip;
                        ItemEnchant.RandomEnchant(EquipItem);
                    }
                    if (!SurgeStoneBool && item.itemkey != GDEItemKeys.Item_Equip_EndlessScroll) //서지스톤 있으면 저주안 붙음
                    {
                        // Each equipment item that is not excluded gets a separate
                        // Misc.RandomPer(100, 14) roll for a curse from EquipCurse.RandomCurse.
                        if (Misc.RandomPer(100, 14))
                        {
                            Item_Equip EquipItem = new Item_Equip();
                            EquipItem = item as Item_Equip;
                            EquipItem.Curse = EquipCurse.RandomCurse(EquipItem);
                        }
                    }

                }

            }

        }
        // Extended rewards are rolled with isExtended true, so their own extended lists are
        // ignored and expansion stops after one level.
        if (!isExtended && Reward.Reward_Extended != null)
        {
            foreach (string extkey in Reward.Reward_Extended)
            {
                items.AddRange(RewardKey(extkey, true));
            }
        }

        // The soul adjustment runs when SoulStoneMulty is passed or a BattleSystem exists, and
        // covers extended items too because they were already added to the list.
        if (SoulStoneMulty || BattleSystem.instance != null)
        {
            if (PlayData.TSavedata.StageNum >= 5)
            {
                // From stage 5 on, every soul item is removed; the index steps back after RemoveAt
                // so the item that shifted into place is checked too.
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].itemkey == GDEItemKeys.Item_Misc_Soul)
                    {
                        items.RemoveAt(i);
                        i--;
                    }
                }
            }
            else
            {
                foreach (var a in items)
                {
                    if (a.itemkey == GDEItemKeys.Item_Misc_Soul)
                    {
                        // Only the first soul item gets the bonus: stage 2 gives (int)0.7 = 0,
                        // stage 3 gives (int)1.05 = 1, stage 4 gives (int)1.4 = 1.
                        int add = (int)(PlayData.TSavedata.StageNum * 0.35f);
                        if(add >= 2)
                        {
                            add = 1;
                        }
                        a.StackCount += add;
                        break;
                    }
                }
            }
        }
        return items;
    }

    void Update()
    {
    }
    /// <summary>
    /// Detaches and destroys every slot under Align.
    /// </summary>
    public void SlotClear()
    {
        // The step expression subtracts then adds one, so i stays 0 and each pass takes the
        // current first child; detaching shrinks childCount until the loop ends.
        for (int i = 0; i < Align.transform.childCount; i--, i++)
        {
            Transform child = Align.transform.GetChild(i);
            // Detaching first matters because Destroy is deferred to the end of the frame;
            // otherwise the old children would still be counted and indexed when CreateInven adds
            // new slots.
            child.SetParent(null);
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Returns false for the kinds of item each flag lists, and true otherwise. PassiveOnly returns
    /// false only for passives. Equip returns false for equipment. OutEquip returns false for
    /// equipment and passives. A window with none of the four flags set returns false for
    /// everything.
    /// </summary>
    public virtual bool OnDropSlot(ItemBase inputitem)
    {
        if (PassiveOnly)
        {

            if (inputitem is Item_Passive)
            {
                return false;
            }
            return true;
        }
        else if (Equip && inputitem is Item_Equip) return false;
        else if (OutEquip && (inputitem is Item_Equip || inputitem is Item_Passive)) return false;

        else if (!PassiveOnly && !Equip && !ItemView && !OutEquip)
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// Rebuilds the window for the given list. Overfull stacks are split in place, one slot is made
    /// per entry including nulls, and the list is then assigned so the setter fills the slots. The
    /// caller's list itself is changed and kept as the inventory.
    /// </summary>
    public void CreateInven(List<ItemBase> items)
    {
        ItemPrefeb = (GameObject)Resources.Load("Prefebs/SmallUI/Item");
        SlotPrefeb = (GameObject)Resources.Load("Prefebs/SmallUI/InventorySlot");


        SlotClear();

        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                // An overfull stack is cut to MaxStack and the rest inserted right after it, where
                // the next pass splits it again: 12 with MaxStack 5 becomes 5, 5 and 2.
                if (items[i].MaxStack > 1 && items[i].StackCount > items[i].MaxStack)
                {
                    items.Insert(i + 1, ItemBase.GetItem(items[i].itemkey, items[i].StackCount - items[i].MaxStack));
                    items[i].StackCount = items[i].MaxStack;
                }

            }
            GameObject slot = Instantiate(SlotPrefeb);
            slot.transform.SetParent(Align.transform);
            slot.transform.localScale = new Vector3(1f, 1f, 1f);
            slot.transform.localPosition = Vector3.zero;
            slot.transform.localRotation = Quaternion.identity;
            // The slot's Number matches its list index, which the add, delete and use methods rely
            // on.
            slot.GetComponent<ItemSlot>().Number = i;
            if (NoSlot)
            {
                slot.GetComponent<Image>().color = new Color(0, 0, 0, 0);
            }
        }
        // Assigned only after all slots exist, because the setter's rebuild places item i into
        // child i of Align.
        InventoryItems = items;
    }
    /// <summary>
    /// Destroys the current item objects and creates one per non-null entry inside the matching
    /// slot, then refreshes the snapshot. It returns at once when Misc.NullCheck(this) holds, so
    /// calls after the window is destroyed do nothing.
    /// </summary>
    public void ItemUpdateFromInven()
    {
        if (Misc.NullCheck(this))
        {
            return;
        }
        Clear();
        if (InventoryItems != null)
        {
            // On the first rebuild _BeforeItems points at the live list until the DeepCopy at the
            // end replaces it.
            if (_BeforeItems == null)
            {
                _BeforeItems = _items;
            }
            //아이템 슬롯만큼 생성

            for (int i = 0; i < InventoryItems.Count; i++)
            {
                if (InventoryItems[i] != null)
                {
                    if (Align.transform.GetChild(i) != null)
                    {
                        GameObject a = Instantiate(ItemPrefeb);
                        a.transform.SetParent(Align.transform.GetChild(i).transform);
                        a.transform.SetAsFirstSibling(); // 떨어지면서 스프라이트 보이게수정, 원래는 ScreenImage 에 SetAsFirstSibling() 추가
                        a.GetComponent<ItemObject>().Item = InventoryItems[i];
                        a.GetComponent<ItemObject>().UpdateIcon();
                        a.transform.localPosition = Vector3.zero;
                        a.transform.localScale = new Vector3(1f, 1f, 1f);
                        a.transform.localRotation = Quaternion.identity;

                        //방어코드 처리
                        if (!Nomanager)
                        {
                            // Links each item to this window, which the slot and drop logic read
                            // through MyManager.
                            InventoryItems[i].MyManager = this;
                        }


                    }
                }
            }
            _BeforeItems = InventoryItems.DeepCopy();
        }

    }
    /// <summary>
    /// Overwrites entry ItemNum without checking it, then rebuilds; it always returns true.
    /// </summary>
    public virtual bool AddNewItem(int ItemNum, ItemBase Item)
    {
        InventoryItems[ItemNum] = Item;
        ItemUpdateFromInven();
        return true;
    }
    /// <summary>
    /// Builds the item from its key and goes through the full add logic below.
    /// </summary>
    public bool AddNewItem(string key)
    {
        return AddNewItem(ItemBase.GetItem(key));
    }
    /// <summary>
    /// Shows a popup with the item's sprite and a number, made at tr and then moved under this
    /// window; equipment popups sit 50 units lower.
    /// </summary>
    public void ItemADView(ItemBase Item,int num,Transform tr)
    {
        GameObject ADView = Misc.UIInst(PartyInventory.Ins.ItemAdView, tr);
        ADView.GetComponent<ItemADView>().Input(Item.GetSprite, num);
        ADView.SetActive(true);
        ADView.transform.SetParent(transform);
        if(Item is Item_Equip)
        {
            ADView.transform.localPosition += new Vector3(0, -50);
        }
    }
    public void ItemADView(Sprite ItemIcon, int num, Transform tr)
    {
        GameObject ADView = Misc.UIInst(PartyInventory.Ins.ItemAdView, tr);
        ADView.GetComponent<ItemADView>().Input(ItemIcon, num);
        ADView.SetActive(true);
        ADView.transform.SetParent(transform);
    }
    /// <summary>
    /// Adds an item and reports whether all of it fit. In the party inventory, record, gold, soul
    /// and time money items are turned into counters and take no slot. Other windows refuse Lucy's
    /// necklace. After that the item is merged into a partial stack, or else placed in the first
    /// null entry. Returns false when neither works.
    /// </summary>
    public virtual bool AddNewItem(ItemBase Item)
    {
        if (PartyInventory.InvenM == this)
        {
            if (Item.itemkey == GDEItemKeys.Item_Misc_VoiceRecording_0 || Item.itemkey == GDEItemKeys.Item_Misc_Record_1 || Item.itemkey == GDEItemKeys.Item_Misc_Record_2 || Item.itemkey == GDEItemKeys.Item_Misc_Record_3 || Item.itemkey == GDEItemKeys.Item_Misc_Record_4)
            {
                FieldSystem.instance.Playercontrol.CAni.Play("Player_GetRecord", 1);
                // The five record keys each count as one journal, and reaching 5 calls
                // UnlockWindow.Unlock for the character.
                SaveManager.NowData.Journals++;
                if (SaveManager.NowData.Journals >= 5)
                {
                    UnlockWindow.Unlock(GDEItemKeys.UnlockWindow_Unlock_SilverStein, SaveManager.NowData.unlockList.UnlockCharacter, GDEItemKeys.Character_SilverStein, true, false);
                }
                return true;
            }
            else if(Item.itemkey == GDEItemKeys.Item_Misc_Gold)
            {
                PlayData.Gold += Item.StackCount;
                return true;
            }
            else if (Item.itemkey == GDEItemKeys.Item_Misc_Soul)
            {
                PlayData.Soul += Item.StackCount;
                return true;
            }
            else if(Item.itemkey == GDEItemKeys.Item_Misc_TimeMoney)
            {
                // Time money is saved right away, unlike gold and soul, which only change
                // PlayData.
                SaveManager.NowData.TimeMoney += Item.StackCount;
                SaveManager.savemanager.Save();
                return true;
            }
        }
        else
        {
            if(Item.itemkey == GDEItemKeys.Item_Active_LucysNecklace)
            {
                return false;
            }
        }

        // A failed merge can still have filled an existing stack and cut Item.StackCount to the
        // part that did not fit; the null-entry search below then places that remainder.
        if (FullStackItemAdd(Item))
        {
            return true;
        }
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] == null)
            {
                AddNewItem(i, Item);
                ItemUpdateFromInven();
                return true;
            }
        }
        ItemUpdateFromInven();
        return false;
    }
    /// <summary>
    /// Only clears the entry and does no rebuild; callers that need the UI updated must refresh
    /// themselves.
    /// </summary>
    public virtual void DragItem(int ItemNum)
    {
        InventoryItems[ItemNum] = null;
    }
    public virtual void DelItem(int ItemNum)
    {
        DragItem(ItemNum);
        ItemUpdateFromInven();
    }
    /// <summary>
    /// Removes one from the stack and empties the entry when it reaches zero.
    /// </summary>
    public virtual void DelItemStack(int ItemNum)
    {
        InventoryItems[ItemNum].StackCount--;
        if (InventoryItems[ItemNum].StackCount <= 0)
        {
            DragItem(ItemNum);
        }
        ItemUpdateFromInven();
    }
    /// <summary>
    /// Matches by reference and removes only the first matching entry, whatever its stack size.
    /// </summary>
    public void DelItem(ItemBase Item)
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] == Item)
            {
                DelItem(i);
                break;
            }
        }
    }
    /// <summary>
    /// Takes num single units from the first entry holding this same object, one pass each; when it
    /// empties, later passes find nothing.
    /// </summary>
    public void DelItem(ItemBase Item, int num)
    {
        for (int k = 0; k < num; k++)
        {
            for (int i = 0; i < InventoryItems.Count; i++)
            {
                if (InventoryItems[i] == Item)
                {
                    DelItemStack(i);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Takes num units by key across stacks, always from the first stack that still has the key:
    /// num 3 with stacks of 2 and 5 empties the first and leaves 4 in the second.
    /// </summary>
    public void DelItem(string key, int num = 1)
    {
        for (int k = 0; k < num; k++)
        {
            for (int i = 0; i < InventoryItems.Count; i++)
            {
                if (InventoryItems[i] != null && InventoryItems[i].itemkey == key)
                {
                    InventoryItems[i].StackCount--;
                    if (InventoryItems[i].StackCount <= 0)
                    {
                        DragItem(i);
                    }
                    ItemUpdateFromInven();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Same effect as DelItemStack: one unit is taken, and the entry is cleared at zero before the
    /// rebuild.
    /// </summary>
    public void UseItem(int ItemNum)
    {
        InventoryItems[ItemNum].StackCount--;
        if (InventoryItems[ItemNum].StackCount <= 0)
        {

            InventoryItems[ItemNum] = null;

        }

        ItemUpdateFromInven();
    }
    /// <summary>
    /// An active item loses one charge even if it is not consumable. Only consumable items lose a
    /// stack unit, and the loop does not stop at the first match, so each entry holding this object
    /// loses one.
    /// </summary>
    public void UseItem(ItemBase DelItem)
    {

        if (DelItem is Item_Active)
        {

            Item_Active ActiveItem = DelItem as Item_Active;
            ActiveItem.ChargeNow -= 1;

        }
        if (!DelItem.Consume)
        {
            return;
        }
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] == DelItem)
            {
                UseItem(i);
            }
        }
    }


    /// <summary>
    /// Merges Item into the first stack with the same key that has room, adding its whole count.
    /// Overflow is split off and added again through AddNewItem, where it may merge elsewhere or
    /// take a free entry. With MaxStack 10, a stack of 8 plus 5 becomes 10 and a new item of 3.
    /// Returns false when no stack has room, or when the overflow could not be placed; in that case
    /// Item keeps only the overflow count.
    /// </summary>
    public bool FullStackItemAdd(ItemBase Item)
    {
        foreach (ItemBase a in InventoryItems)
        {
            if (a != null)
            {
                if (a.itemkey == Item.itemkey)
                {
                    if (a.MaxStack > 1 && a.StackCount < a.MaxStack)
                    {

                        a.StackCount += Item.StackCount;

                        if (a.StackCount > a.MaxStack)
                        {
                            int over = a.StackCount - a.MaxStack;
                            a.StackCount = a.MaxStack;
                            if (!AddNewItem(ItemBase.GetItem(Item.itemkey, over)))
                            {
                                Item.StackCount = over;
                                return false;
                            }
                        }
                        ItemUpdateFromInven();
                        return true;
                    }
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Points every slot back at this window and destroys the item objects inside it; the slots
    /// themselves stay.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < Align.transform.childCount; i++)
        {
            Align.transform.GetChild(i).GetComponent<ItemSlot>().MyManager = this;
            for (int k = 0; k < Align.transform.GetChild(i).childCount; k++)
            {
                if (Align.transform.GetChild(i).GetChild(k).GetComponent<ItemObject>() != null)
                {
                    Destroy(Align.transform.GetChild(i).GetChild(k).gameObject);
                }

            }
        }
    }
    /// <summary>
    /// Refreshes the icon of every slot holding an item object, without rebuilding anything.
    /// </summary>
    public void ItemStatUpdate()
    {
        for (int i = 0; i < Align.transform.childCount; i++)
        {
            if (Align.transform.GetChild(i).GetComponent<ItemSlot>().Item != null)
            {
                Align.transform.GetChild(i).GetComponent<ItemSlot>().Item.GetComponent<ItemObject>().UpdateIcon();

            }
        }
    }
    /// <summary>
    /// Parameterless overload that destroys the whole window object, not just a component.
    /// </summary>
    public void Destroy()
    {
        Destroy(gameObject);
    }
    /// <summary>
    /// Moves every entry it can into the party inventory, playing the pickup sound once per moved
    /// entry. Returns true if the window is gone or now empty (and destroys it in the empty case),
    /// and false if anything is left.
    /// </summary>
    public bool ToInventoryBool()
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null)
            {
                if (PartyInventory.InvenM.AddNewItem(InventoryItems[i]))
                {
                    MasterAudio.PlaySound("SE_ItemAllGet");
                    DelItem(i);
                }
            }
        }
        // The rebuild inside DelItem can run after this object is destroyed, so this check stops
        // the list from being read again.
        if (Misc.NullCheck(this))
        {
            return true;
        }
        bool success = false;
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null)
            {
                success = true;
            }
        }
        if (!success)
        {
            Destroy();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same transfer as ToInventoryBool, without the result.
    /// </summary>
    public void ToInventory()
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null)
            {
                if (PartyInventory.InvenM.AddNewItem(InventoryItems[i]))
                {
                    MasterAudio.PlaySound("SE_ItemAllGet");
                    DelItem(i);
                }
            }
        }
        if (Misc.NullCheck(this))
        {
            return;
        }
        bool success = false;
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null)
            {
                success = true;

            }
        }
        if (!success)
        {
            Destroy();
        }
    }
    /// <summary>
    /// Returns the count of the first stack with the key, not the total: stacks of 10 and 3 give
    /// 10, and no match gives 0.
    /// </summary>
    public int FindItem(string Key)
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null && InventoryItems[i].itemkey == Key)
            {
                return InventoryItems[i].StackCount;
            }
        }
        return 0;
    }
    /// <summary>
    /// First entry with the key, or null if none.
    /// </summary>
    public ItemBase ReturnItem(string Key)
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null && InventoryItems[i].itemkey == Key)
            {
                return InventoryItems[i];
            }
        }
        return null;
    }
    /// <summary>
    /// True when any entry is an active or consumable item.
    /// </summary>
    public bool FindActive()
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null)
            {
                if (InventoryItems[i] is Item_Active || InventoryItems[i] is Item_Consume)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
