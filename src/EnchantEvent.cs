/*
 * Window for an enchant field object, with one input slot. Equipment is rerolled or recursed. A
 * skill book is traded for a Lucy skill or three scrolls, and a golden apple for two random
 * skills. The result goes out through Reward and the slot is cleared. The owning EnchantObject's
 * First flag sets the price: when false the next use is free, and every enchant sets it to true,
 * so later enchants cost 400 gold.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class EnchantEvent : InventoryManager
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    EnchantObject Main;
    public Button EnchantBtn;
    public TextMeshProUGUI EnchantText;
    public TextMeshProUGUI FirstUseText;
    public TextMeshProUGUI GoldText;
    public void Init(EventObject Evo, EnchantObject MainEn)
    {

        // One null entry makes CreateInven build the single slot that InventoryItems[0] reads.
        List<ItemBase> ihm = new List<ItemBase>();
        ihm.Add(null);
        CreateInven(ihm);
        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_Enchant.Enchant;
        Button1.NoDelete = true;
        Button1.call = delegate () { Enchant(); };
        ButtonData Button2 = new ButtonData();
        Button2.Text = ScriptLocalization.UI_Field_Object.Leave;
        Button2.call = delegate () { ESC(); };
        ButtonList.Add(Button1);
        ButtonList.Add(Button2);
        ButtonsUI.Init(ButtonList);
        FieldSystem.instance.ShareAllyWindowEquipOn();
    }
    public void ESC()
    {
        Eventobj.ReturnMap();
        // Whatever sits in the slot on leaving goes through Reward if ToInventoryBool returns
        // false.
        if (InventoryItems[0] != null && !ToInventoryBool())
        {
            Reward(InventoryItems);
        }
        FieldSystem.instance.ShareAllyWindowOff();
        Destroy(this.gameObject);
    }

    void FixedUpdate()
    {
        if (Main.First)
        {
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_Enchant.Enchant + " (400 " + ScriptLocalization.System.Gold + ")";
            GoldText.text = "400";
        }
        else
        {
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_Enchant.Enchant + " (" + ScriptLocalization.UI_Field_Object_Enchant.Sale + ")";
            GoldText.text = "0";
        }

        // Only equipment, skill items and the golden apple enable the button; an empty slot or any
        // other item disables it and skips the gold check.
        if (InventoryItems[0] != null)
        {
            if (InventoryItems[0] is Item_Equip || InventoryItems[0] is Item_Skill
                || InventoryItems[0].itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
            }
            else
            {
                ButtonsUI.Buttons[0].mybtn.interactable = false;
                EnchantBtn.interactable = false;
                return;
            }
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            EnchantBtn.interactable = false;
            return;
        }
        // Gold is checked only once First is set; e.g. with First true and 350 gold the button is
        // grayed, and with 400 or more it is enabled.
        if (Main.First)
        {
            if (PlayData.Gold < 400)
            {
                ButtonsUI.Buttons[0].mybtn.interactable = false;
                ButtonsUI.Buttons[0].Text.color = Color.gray;
                EnchantBtn.interactable = false;
            }
            else
            {
                ButtonsUI.Buttons[0].mybtn.interactable = true;
                ButtonsUI.Buttons[0].Text.color = Color.white;
                EnchantBtn.interactable = true;
            }
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            ButtonsUI.Buttons[0].Text.color = Color.white;
            EnchantBtn.interactable = true;
        }
    }

    public void Enchant()
    {
        if (InventoryItems[0] != null)
        {
            if (Main.First)
            {
                // Gold is taken before the item is processed, whichever branch follows.
                PlayData.Gold -= 400;
            }
            if (InventoryItems[0] is Item_Equip)
            {
                Item_Equip BuffEq = InventoryItems[0] as Item_Equip;
                string EnKey = string.Empty;

                // A cursed item whose enchant is not a curse enchant gets a fresh curse and a
                // random curse enchant, and is marked unidentified; a cursed item that already has
                // a curse enchant is returned unchanged.
                if (BuffEq.IsCurse)
                {
                    if (!BuffEq.Enchant.CurseEnchant)
                    {
                        BuffEq.Curse = new EquipCurse();
                        BuffEq.Enchant = ItemEnchant.RandomCurseEnchant(BuffEq);
                        BuffEq._Isidentify = false;
                    }
                }
                else
                {
                    // The current enchant key, or an empty string when there is none, is passed to
                    // RandomEnchant along with the item.
                    if (BuffEq.Enchant != null)
                    {
                        EnKey = BuffEq.Enchant.Key;
                    }
                    ItemEnchant.RandomEnchant(BuffEq, EnKey);
                }
                // The changed equipment itself goes back through Reward before the slot is cleared
                // below.
                Reward(InventoryItems[0]);
            }
            else if (InventoryItems[0] is Item_Skill)
            {
                if ((InventoryItems[0] as Item_Skill).LucySkill)
                {
                    Reward(ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill())));
                }
                else
                {
                    List<ItemBase> ten = new List<ItemBase>();
                    ten.AddRange(RewardKey(GDEItemKeys.Reward_R_GetScroll, false, false));
                    ten.AddRange(RewardKey(GDEItemKeys.Reward_R_GetScroll, false, false));
                    ten.AddRange(RewardKey(GDEItemKeys.Reward_R_GetScroll, false, false));
                    Reward(ten);
                }
            }
            else if (InventoryItems[0].itemkey == GDEItemKeys.Item_Consume_GoldenApple)
            {
                Reward(new List<ItemBase> { ItemBase.GetItem(new GDESkillData(PlayData.PublicRandomSkill())), ItemBase.GetItem(new GDESkillData(PlayData.LucyRandomSkill())) });
            }
            // This is set after every enchant, so each enchant after this one costs 400.
            Main.First = true;
            DelItem(0);
            MasterAudio.PlaySound("Enchent");
            // This disables the button right away; FixedUpdate turns it back on at a later tick
            // once a valid item is in the slot and gold allows.
            AfterFirstEnchant();
        }
    }

    public void AfterFirstEnchant()
    {
        FirstUseText.gameObject.SetActive(false);
        EnchantText.alignment = TextAlignmentOptions.Center;
        EnchantBtn.interactable = false;
    }
}
