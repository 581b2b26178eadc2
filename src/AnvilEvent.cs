/*
 * Runs the two-slot anvil window where the player either combines two items into a new piece of
 * equipment or converts a single item for gold. Init builds the slots and the Combine, Convert and
 * Leave buttons, and links a second inventory view to the party inventory. FixedUpdate re-reads
 * both slots on every physics step. It reprices a lone item through IsRedice and turns the combine
 * and convert controls on or off. OnDropSlot filters dropped items by the mode flags that
 * SelectAnvilType sets. B1Fuc and B2Fuc consume the slotted items and grant the result. ESC hands
 * back any leftover items and closes the window.
 */
using System;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AnvilEvent : InventoryManager
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    /// <summary>
    /// Owning anvil. Its NotSale flag lives there, so the spent half-price discount survives after
    /// ESC destroys this window.
    /// </summary>
    private AnvilObject Main;
    /// <summary>
    /// Rewritten by IsRedice on every FixedUpdate while exactly one slot is filled. B2Fuc deducts
    /// whatever value was last written here.
    /// </summary>
    public int Price;
    public Button CombineBtn;
    public Button ConvertBtn;
    public TextMeshProUGUI ConvertText;
    public TextMeshProUGUI CombineInfoText;
    public TextMeshProUGUI CombinePerText;
    public TextMeshProUGUI FirstUseText;
    public TextMeshProUGUI GoldText;
    public Image DiscountImage;
    /// <summary>
    /// Set as an opposite pair by SelectAnvilType. OnDropSlot reads them to decide which item kinds
    /// the slots accept.
    /// </summary>
    public bool IsCombine;
    public bool IsConvert;
    public InventoryManager Inven;

    public void Init(EventObject Evo, AnvilObject MainAnvil)
    {
        // The two null entries are the anvil's input slots. All later code indexes
        // InventoryItems[0] and [1] directly, so both entries must exist.
        List<ItemBase> slots = new List<ItemBase>();
        slots.Add(null);
        slots.Add(null);
        CreateInven(slots);
        Main = MainAnvil;
        Eventobj = Evo;
        List<ButtonData> list = new List<ButtonData>();
        ButtonData Combine = new ButtonData();
        Combine.Text = ScriptLocalization.UI_Field_Object_Anvil.Comb;
        Combine.NoDelete = true;
        Combine.ToolTipstring = ScriptLocalization.UI_Field_Object_Anvil.Comb_Desc;
        Combine.call += () => { B1Fuc(); };

        ButtonData Convert = new ButtonData();
        Convert.Text = ScriptLocalization.UI_Field_Object_Anvil.Convert;
        Convert.NoDelete = true;
        Convert.ToolTipstring = ScriptLocalization.UI_Field_Object_Anvil.Convert_Desc;
        Convert.call += () => { B2Fuc(); };

        ButtonData Leave = new ButtonData();
        Leave.Text = ScriptLocalization.UI_Field_Object.Leave;
        Leave.call += () => { ESC(); };

        // FixedUpdate and IsRedice treat Buttons[0] as Combine and Buttons[1] as Convert, matching
        // this add order.
        list.Add(Combine);
        list.Add(Convert);
        list.Add(Leave);
        ButtonsUI.Init(list);
        Inven.CreateInven(PartyInventory.InvenM.InventoryItems);
        // Assigns the party's own list instead of a copy, so this view and the party inventory see
        // the same item changes.
        Inven.InventoryItems = PartyInventory.InvenM.InventoryItems;
        FieldSystem.instance.ShareAllyWindowEquipOn();
    }
    public void ESC()
    {
        Eventobj.ReturnMap();
        // Slotted items are first moved back with ToInventoryBool. When that returns false, they
        // go through Reward instead, so closing the window does not drop them.
        if (InventoryItems[0] != null || InventoryItems[1] != null)
        {
            if (!ToInventoryBool())
                Reward(InventoryItems);
        }
        FieldSystem.instance.ShareAllyWindowOff();
        Destroy(gameObject);
    }
    /// <summary>
    /// Moves each slotted item into the party inventory. Slots whose item AddNewItem rejects keep
    /// that item, and the sound plays once per item moved.
    /// </summary>
    public void ChangeType()
    {
        for (int i = 0; i < InventoryItems.Count; i++)
        {
            if (InventoryItems[i] != null && PartyInventory.InvenM.AddNewItem(InventoryItems[i]))
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("SE_ItemAllGet", 1f, null, 0f, null, null);
                DelItem(i);
            }
        }
    }
    /// <summary>
    /// Recomputes every button state from the slot contents each physics step instead of on drop
    /// events. No button stays stale after an item moves.
    /// </summary>
    private void FixedUpdate()
    {
        if(Main.NotSale)
        {
            FirstUseText.gameObject.SetActive(false);
            DiscountImage.gameObject.SetActive(false);
            ConvertText.alignment = TextAlignmentOptions.Center;
        }
        // Any golden apple in either slot blocks Convert and resets its label, even when the other
        // slot is empty.
        if(InventoryItems.Find(a => a != null && a.itemkey == GDEItemKeys.Item_Consume_GoldenApple) != null)
        {
            ButtonsUI.Buttons[1].mybtn.interactable = false;
            ButtonsUI.Buttons[1].Text.text = ScriptLocalization.UI_Field_Object_Anvil.Convert;
        }
        else if(InventoryItems[0] != null && InventoryItems[1] == null)
        {
            // One filled slot is the only case where Convert can be enabled. IsRedice sets its
            // price and enables it only if the player can pay.
            IsRedice(InventoryItems[0]);
            CombineInfoText.gameObject.SetActive(false);
            CombinePerText.gameObject.SetActive(false);
        }
        else if(InventoryItems[1] != null && InventoryItems[0] == null)
        {
            IsRedice(InventoryItems[1]);
            CombineInfoText.gameObject.SetActive(false);
            CombinePerText.gameObject.SetActive(false);
        }
        else
        {
            // Reached when both slots are empty or both are full, so Convert is always blocked
            // here.
            ButtonsUI.Buttons[1].mybtn.interactable = false;
            ButtonsUI.Buttons[1].Text.text = ScriptLocalization.UI_Field_Object_Anvil.Convert;
        }
        // Combine starts disabled on every step and is re-enabled only in the both-filled check
        // below.
        ButtonsUI.Buttons[0].mybtn.interactable = false;
        if (InventoryItems[0] != null && InventoryItems[1] != null)
        {
            ShowCombinePer();
            // Two golden apples have no equipment to upgrade, so combining them stays blocked.
            if (InventoryItems[0].itemkey == GDEItemKeys.Item_Consume_GoldenApple && InventoryItems[1].itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                ButtonsUI.Buttons[0].mybtn.interactable = false;
                CombineBtn.interactable = false;
            }
            else
            {
                ButtonsUI.Buttons[0].mybtn.interactable = true;
                CombineBtn.interactable = true;
            }
        }
        // Blocks only the separate ConvertBtn; the list button was already handled above.
        if(InventoryItems[0] != null)
        {
            if(InventoryItems[0].itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                ConvertBtn.interactable = false;
            }
        }
    }
    /// <summary>
    /// Converts the single slotted item. It returns early when both slots are empty or both are
    /// full. Gold is charged at the Price last set by IsRedice.
    /// </summary>
    public void B2Fuc()
    {
        ItemBase tempitem = null;
        if (InventoryItems[0] != null && InventoryItems[1] == null)
            tempitem = InventoryItems[0];
        else if (InventoryItems[1] != null && InventoryItems[0] == null)
                tempitem = InventoryItems[1];
        if (tempitem == null)
            return;
        if(tempitem is Item_Passive)
        {
            Reward(GDEItemKeys.Reward_GetArkPart);
        }
        else if(tempitem is Item_Equip)
        {
            // Rolls random equipment of the same class until the key differs from the input. After
            // 50 matching rolls it accepts the last roll even if it repeats the input.
            int safe = 0;
            while(true)
            {
                string ItemKey = PlayData.GetEquipRandom(tempitem.ItemClassNum);
                if(tempitem.itemkey != ItemKey)
                {
                    Reward(ItemBase.GetItem(ItemKey));
                    break;
                }
                safe++;
                if (safe >= 50)
                {
                    Reward(ItemBase.GetItem(ItemKey));
                    break;
                }
            }
        }
        // Setting NotSale ends the half-price offer for this anvil. Later IsRedice calls then
        // charge the full table price.
        Main.NotSale = true;
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Anvil", 1f, null, 0f, null, null);
        PlayData.Gold -= Price;
        Eventobj.ChainUse();
        if (InventoryItems[0] != null && InventoryItems[1] == null)
            DelItem(0);
        else if (InventoryItems[1] != null && InventoryItems[0] == null)
            DelItem(1);
        AfterFirstConvert();
    }
    public void AfterFirstConvert()
    {
        DiscountImage.gameObject.SetActive(false);
        FirstUseText.gameObject.SetActive(false);
        ConvertText.alignment = TextAlignmentOptions.Center;
        ConvertBtn.interactable = false;
    }
    /// <summary>
    /// Price lookup for a lone item. Equipment classes 0 to 4 cost 250, 350, 400, 800 and 2000,
    /// passives cost 1000, and a golden apple costs 0. Any other item keeps the 10000 starting
    /// value.
    /// </summary>
    public void IsRedice(ItemBase inputitem)
    {
        // 10000 marks an unpriced item. Such items skip the label update below but still face the
        // gold check.
        Price = 10000;
        if (inputitem is Item_Equip)
        {
            switch (inputitem.ItemClassNum)
            {
                case 0:
                    Price = 250;
                    break;
                case 1:
                    Price = 350;
                    break;
                case 2:
                    Price = 400;
                    break;
                case 3:
                    Price = 800;
                    break;
                case 4:
                    Price = 2000;
                    break;
            }
        }
        else if (inputitem is Item_Passive)
        {
            Price = 1000;
        }
        else if (inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
        {
            Price = 0;
        }
        if (Price != 10000)
        {
            // First convert at this anvil is half price. For example, class-3 equipment costs 800
            // / 2 = 400 and the label gets the localized sale suffix. Integer division rounds
            // down.
            if (!Main.NotSale)
            {
                Price /= 2;
                ButtonsUI.Buttons[1].Text.text = ScriptLocalization.UI_Field_Object_Anvil.Convert + " (" + Price.ToString() + ScriptLocalization.System.Gold +")"+ " "+ScriptLocalization.UI_Field_Object_Anvil.Sale;
                GoldText.text = Price.ToString();
            }
            else
            {
                ButtonsUI.Buttons[1].Text.text = ScriptLocalization.UI_Field_Object_Anvil.Convert + " (" + Price.ToString() + ScriptLocalization.System.Gold + ")";
                GoldText.text = Price.ToString();
            }
        }
        // Both the list button and ConvertBtn follow affordability. The comparison is inclusive,
        // so exact gold is enough.
        if (Price <= PlayData.Gold)
        {
            ButtonsUI.Buttons[1].mybtn.interactable = true;
            ConvertBtn.interactable = true;
        }
        else
        {
            ButtonsUI.Buttons[1].mybtn.interactable = false;
            ConvertBtn.interactable = false;
        }
    }

    /// <summary>
    /// Net effect: a golden apple goes to base handling whenever a slot is already filled. In
    /// combine mode, equipment and golden apples reach base. In convert mode, equipment, passives
    /// and golden apples reach base. Every other case returns true without calling base.OnDropSlot.
    /// </summary>
    public override bool OnDropSlot(ItemBase inputitem)
    {
        if (InventoryItems[1] != null || InventoryItems[0] != null)
            if (inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
                return base.OnDropSlot(inputitem);
        if (IsCombine && !IsConvert)
        {
            if (inputitem is Item_Equip || inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                if (inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
                {
                    if (InventoryItems[1] != null || InventoryItems[0] != null)
                    {
                        return true;
                    }
                    else
                        return base.OnDropSlot(inputitem);
                }
                else
                    return base.OnDropSlot(inputitem);
            }
        }
        if(!IsCombine && IsConvert)
        {
            if(inputitem is Item_Equip || inputitem is Item_Passive)
            {
                if (inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
                {
                    if (InventoryItems[1] != null || InventoryItems[0] != null)
                    {
                        return true;
                    }
                    else
                        return base.OnDropSlot(inputitem);
                }
                else
                    return base.OnDropSlot(inputitem);
            }
            else if (inputitem.itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                if (InventoryItems[1] != null || InventoryItems[0] != null)
                {
                    return true;
                }
                else
                    return base.OnDropSlot(inputitem);
            }
        }
        // Reached by items the current mode does not accept, and by every item when neither mode
        // flag is set.
        return true;
    }

    private void ShowCombinePer()
    {
        CombineInfoText.gameObject.SetActive(true);
        CombinePerText.gameObject.SetActive(true);
        float classsum = 0;
        int percent = 0;
        classsum += InventoryItems[0].ItemClassNum;
        classsum += InventoryItems[1].ItemClassNum;
        classsum += 1;
        // Uses the same formula as the equipment-plus-equipment combine: ceil((class0 + class1 +
        // 1) / 2). For example, classes 1 and 2 give ceil(2) = 2 and show Per2. Classes 4 and 4
        // give ceil(4.5) = 5, which also shows Per4.
        percent = Mathf.CeilToInt(classsum / 2);
        switch (percent)
        {
            case 0:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per0, "FFFFFFFF");
                break;
            case 1:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per1, "74FF3EFF");
                break;
            case 2:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per2, "96B9FFFF");
                break;
            case 3:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per3, "FF24E3FF");
                break;
            case 4:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per4, "FFB900FF");
                break;
            case 5:
                CombinePerText.text = Misc.InputColor(ScriptLocalization.UI_Field_Object_Anvil.Per4, "FFB900FF");
                break;
        }
    }
    /// <summary>
    /// Combines the two slotted items. It does nothing unless both slots are filled. The golden
    /// apple path charges no gold and does not call ChainUse.
    /// </summary>
    public void B1Fuc()
    {
        if (InventoryItems[0] != null && InventoryItems[1] != null)
        {
            // With a golden apple, the first slotted equipment is raised by one class. If neither
            // slot holds equipment, as with two apples, nothing happens.
            if (InventoryItems.Find(a => a.itemkey == GDEItemKeys.Item_Consume_GoldenApple) != null)
            {
                Item_Equip item = null;
                if (InventoryItems[0] is Item_Equip)
                    item = InventoryItems[0] as Item_Equip;
                else if (InventoryItems[1] is Item_Equip)
                    item = InventoryItems[1] as Item_Equip;
                else
                    return;
                int itemclassnum = 0;
                itemclassnum = item.ItemClassNum;
                itemclassnum += 1;
                // Class 4 is the top target. For example, class-4 equipment with an apple rolls
                // class 4 again.
                if (itemclassnum >= 4)
                {
                    itemclassnum = 4;
                }
                int safe = 0;
                while(true)
                {
                    string ItemKey = PlayData.GetEquipRandom(itemclassnum);
                    // Rerolls until the result matches neither input key. After 50 matches it
                    // grants the last roll anyway and clears both slots.
                    if (ItemKey == InventoryItems[0].itemkey || ItemKey == InventoryItems[1].itemkey)
                    {
                        safe++;
                    }
                    else
                    {
                        Reward(ItemBase.GetItem(ItemKey));
                        DelItem(0);
                        DelItem(1);
                        break;
                    }
                    if (safe >= 50)
                    {
                        Reward(ItemBase.GetItem(ItemKey));
                        DelItem(0);
                        DelItem(1);
                        return;
                    }
                }
            }
            else
            {
                // Each non-equipment slot adds 50 to percent, so percent is 0, 50 or 100. Only
                // equipment slots add their class to classsum.
                float classsum = 0;
                int percent = 0;
                if (InventoryItems[0] is Item_Equip)
                    classsum += InventoryItems[0].ItemClassNum;
                else
                    percent += 50;
                if (InventoryItems[1] is Item_Equip)
                    classsum += InventoryItems[1].ItemClassNum;
                else
                    percent += 50;
                int upgradenum = 0;
                if (percent == 0) /*Equip + Equip = 아이템 상승*/
                {
                    classsum += 1;
                    // For example, classes 2 and 3 give ceil((2 + 3 + 1) / 2) = 3, and classes 3
                    // and 4 give ceil(4) = 4.
                    upgradenum = Mathf.CeilToInt(classsum / 2);
                }
                else if (percent == 50) /*ArkPart + Equip = 아이템 유지*/
                {
                    // One equipment plus one non-equipment keeps the equipment's class. A passive
                    // with class-3 equipment targets class 3.
                    upgradenum = (int)classsum;
                }
                // percent is passed as the chance argument. When RandomPer returns true, both
                // items are traded for the ark-part reward and no equipment is rolled.
                if (Misc.RandomPer(100, percent))
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("Anvil", 1f, null, 0f, null, null);
                    Reward(GDEItemKeys.Reward_GetArkPart);
                    DelItem(0);
                    DelItem(1);
                }
                else
                {
                    // Caps after the ark-part roll. For example, two class-4 items give ceil(4.5)
                    // = 5, which is cut back to 4.
                    if (upgradenum >= 4)
                    {
                        upgradenum = 4;
                    }
                    int safe = 0;
                    while(true)
                    {
                        string ItemKey = PlayData.GetEquipRandom(upgradenum);
                        if (ItemKey == InventoryItems[0].itemkey || ItemKey == InventoryItems[1].itemkey)
                        {
                            safe++;
                        }
                        else
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("Anvil", 1f, null, 0f, null, null);
                            Reward(ItemBase.GetItem(ItemKey));
                            DelItem(0);
                            DelItem(1);
                            // ChainUse runs only on the equipment outcomes of this branch, not on
                            // the ark-part reward.
                            Eventobj.ChainUse();
                            break;
                        }
                        if (safe >= 50)
                        {
                            DarkTonic.MasterAudio.MasterAudio.PlaySound("Anvil", 1f, null, 0f, null, null);
                            Reward(ItemBase.GetItem(ItemKey));
                            DelItem(0);
                            DelItem(1);
                            Eventobj.ChainUse();
                            return;
                        }
                    }
                }
            }
        }
    }
}
