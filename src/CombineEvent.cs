/*
 * Window for a combine field object, with a single slot. The player puts one item into the slot
 * and presses the put-in button, which hands the item to the owning CombineObject and empties the
 * slot. Leaving returns to the map and gives back any item still in the slot. The put-in controls
 * are disabled each frame while FindItem finds any of the four necklace keys.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CombineEvent : InventoryManager
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    CombineObject Main;
    public Button InputBtn;

    private void Start()
    {

    }

    private void Update()
    {
        if (FindItem(GDEItemKeys.Item_Active_LucysNecklace) != 0 || FindItem(GDEItemKeys.Item_Active_LucysNecklace2) != 0
            || FindItem(GDEItemKeys.Item_Active_LucysNecklace3) != 0 || FindItem(GDEItemKeys.Item_Active_LucysNecklace4) != 0)
        {
            ButtonsUI.Buttons[0].mybtn.interactable = false;
            InputBtn.interactable = false;
        }
        else
        {
            ButtonsUI.Buttons[0].mybtn.interactable = true;
            InputBtn.interactable = true;
        }
    }
    public void Init(EventObject Evo, CombineObject MainEn)
    {

        // The list holds one null so CreateInven builds exactly one empty slot, which every later
        // InventoryItems[0] access relies on.
        List<ItemBase> ihd = new List<ItemBase>();
        ihd.Add(null);
        CreateInven(ihd);
        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_Combine.PutItem;
        Button1.NoDelete = true;
        Button1.call = delegate () { InputItem(); };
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
        // An item left in the slot is passed to Reward when ToInventoryBool returns false.
        if (InventoryItems[0] != null && !ToInventoryBool())
        {
            Reward(InventoryItems);
        }
        FieldSystem.instance.ShareAllyWindowOff();
        Destroy(this.gameObject);
    }

    public void InputItem()
    {
        if (InventoryItems[0] != null)
        {
            Main.InputItem(InventoryItems[0]);
            DelItemStack(0);
        }
    }
}
