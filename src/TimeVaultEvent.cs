/*
 * A one-slot inventory window with Enchant and Leave buttons. FixedUpdate keeps Enchant and
 * SaveBtn in step with game clear, the event's used state and the slot contents. SaveItem returns
 * the slot item to the party, records its key and marks the event used. ESC returns to the map,
 * gives back any unenchanted item and destroys the window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using DarkTonic.MasterAudio;
using I2.Loc;

public class TimeVaultEvent : InventoryManager {

    public SelectButtons ButtonsUI;

    public EventObject Eventobj;
    public Button SaveBtn;

    public TextMeshProUGUI SaveText;

    private TimeVault Main;

    private void Start() {

    }

    private void Update() {

    }

    /// <summary>
    /// The single null entry makes a one-slot inventory for the item to enchant.
    /// </summary>
    public void Init(EventObject Evo, TimeVault MainEn) {
        var items = new List<ItemBase>();
        items.Add(null);
        CreateInven(items);

        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> buttons = new List<ButtonData>();
        var SaveB = new ButtonData();
        SaveB.Text = ScriptLocalization.UI_Field_Object_TimeVault.Enchant;
        SaveB.NoDelete = true;

        SaveB.call = SaveItem;
        var EscB = new ButtonData();
        EscB.Text = ScriptLocalization.UI_Field_Object.Leave;

        EscB.call = ESC;

        buttons.Add(SaveB);
        buttons.Add(EscB);

        ButtonsUI.Init(buttons);
        FieldSystem.instance.ShareAllyWindowEquipOn();
    }

    /// <summary>
    /// Runs each physics step. Game clear disables both buttons first, then a used vault shows the
    /// Used text, and only an equip or passive in the slot enables Enchant.
    /// </summary>
    public void FixedUpdate() {
        if (PlayData.TSavedata.GameClear) {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            SaveBtn.interactable = false;
        }else if(Eventobj.BUseless) {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            SaveBtn.interactable = false;
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_TimeVault.Used;
            SaveText.text = ScriptLocalization.UI_Field_Object_TimeVault.Used;
        }
        else if (InventoryItems[0] is Item_Equip || InventoryItems[0] is Item_Passive) {
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_TimeVault.Enchant;
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            SaveBtn.interactable = true;
            SaveText.text = ScriptLocalization.UI_Field_Object_TimeVault.Enchant;
        }
        else {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            SaveBtn.interactable = false;
        }
    }

    /// <summary>
    /// Returns the slot item to the party through Reward and stores its key in
    /// SaveManager.NowData.SaveedKey. It marks the event used and chained, then hides the slot
    /// image with zero alpha.
    /// </summary>
    public void SaveItem() {
        InventoryManager.Reward(InventoryItems[0]);
        SaveManager.NowData.SaveedKey = InventoryItems[0].itemkey;
        ItemView = true;
        Eventobj.Useless();
        Eventobj.ChainUse();
        MasterAudio.PlaySound("Enchent");
        Align.GetComponentInChildren<ItemSlot>().GetComponent<Image>().color = new Color(0,0,0, 0);
    }
    
    public void ESC() {
        Eventobj.ReturnMap();
        // An unused vault hands back an item still in the slot when ToInventoryBool returns false.
        if (!Eventobj.BUseless && InventoryItems[0] != null && !ToInventoryBool())
            InventoryManager.Reward(InventoryItems);
        FieldSystem.instance.ShareAllyWindowOff();
        Destroy(gameObject);
    }
}
