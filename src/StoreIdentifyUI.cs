/*
 * Runs the store's identify window as a one-slot inventory. Init creates a single empty slot and
 * the Identify and Leave buttons. FixedUpdate enables Identify only when the slot holds an item
 * and gold covers the fee, and Enchant charges the fee, marks the item identified and moves it to
 * the party inventory. ESC returns to the store menu and passes a leftover item to Reward when
 * ToInventoryBool returns false.
 */
using DarkTonic.MasterAudio;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class StoreIdentifyUI : InventoryManager
{
    public SelectButtons ButtonsUI;
    StoreUIMain Main;
    public TextMeshProUGUI Gold;


    public void Init(StoreUIMain MainEn)
    {
        List<ItemBase> TempIventory = new List<ItemBase>();
        TempIventory.Add(null);
        CreateInven(TempIventory);

        Main = MainEn;

        List<ButtonData> ButtonM = new List<ButtonData>();

        ButtonData Btn0 = new ButtonData();
        Btn0.Text = ScriptLocalization.UI_Store.Identify;
        Btn0.NoDelete = true;
        Btn0.call = () => { Enchant(); };

        ButtonData Btn1 = new ButtonData();
        Btn1.Text = ScriptLocalization.UI_Field_Object.Leave;
        Btn1.call = () => { GetComponent<UI>().Delete(); };

        ButtonM.Add(Btn0);
        ButtonM.Add(Btn1);
        ButtonsUI.Init(ButtonM);
    }
    public void ESC()
    {
        Main.Start();
        UIManager.SetActive(Main.ButtonsUI);
        if (InventoryItems[0] != null && !ToInventoryBool())
        {
            Reward(InventoryItems);
        }
    }
    private void FixedUpdate()
    {
        Gold.text = Main.MainStore.IdenfityGold.ToString();
        if (InventoryItems[0] == null)
        {
            // An empty slot only disables the button, so the text keeps whatever colour the last
            // branch set.
            ButtonsUI.Buttons[0].mybtn.interactable = false;
        }
        else if (PlayData.Gold < Main.MainStore.IdenfityGold)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            ButtonsUI.Buttons[0].Text.color = UnityEngine.Color.gray;
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            ButtonsUI.Buttons[0].Text.color = UnityEngine.Color.white;
        }
    }

    public void Enchant()
    {
        if (InventoryItems[0] != null)
        {
            PlayData.Gold -= Main.MainStore.IdenfityGold;
            // Equipment carries its own flag, while other items are recorded by itemkey in the
            // save data's IdentifyItems.
            if (InventoryItems[0] is Item_Equip)
            {
                (InventoryItems[0] as Item_Equip)._Isidentify = true;
            }
            else
            {
                PlayData.TSavedata.IdentifyItems.Add(InventoryItems[0].itemkey);
            }
            // The fee rises by 100 after every identification, for example from 200 to 300.
            Main.MainStore.IdenfityGold += 100;
            MasterAudio.PlaySound("UseScroll");

            for (int i = 0; i < InventoryItems.Count; i++)
            {
                if (InventoryItems[i] != null)
                {
                    // An item the party inventory refuses stays in the slot, already identified.
                    if (PartyInventory.InvenM.AddNewItem(InventoryItems[i]))
                    {
                        MasterAudio.PlaySound("SE_ItemAllGet");
                        DelItem(i);
                    }
                }
            }
        }

    }
}
