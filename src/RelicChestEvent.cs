/*
 * Window for the relic chest, with its inventory built from the chest's Relics list. The first
 * press opens the chest and shows the item area; later presses open the inspection UI. Using an
 * item rewards it and marks the chest Used. After that, FixedUpdate hides the items and relabels
 * the button.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class RelicChestEvent : InventoryManager
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    RelicChset Main;
    public Button ChoiceButton;
    public TextMeshProUGUI ChoiceText;


    void Start()
    {
    }

    void Update()
    {
    }

    public void Init(EventObject Evo, RelicChset MainEn)
    {


        Main = MainEn;

        // The list is passed straight from RelicChset, which fills it with two ark parts in Init.
        CreateInven(Main.Relics);

        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_RelicChest.Use;
        Button1.NoDelete = true;
        Button1.call = delegate () { OpenRelicInven(); };
        ButtonData Button2 = new ButtonData();
        Button2.Text = ScriptLocalization.UI_Field_Object.Leave;
        Button2.call = delegate () { ESC(); };
        ButtonList.Add(Button1);
        ButtonList.Add(Button2);
        ButtonsUI.Init(ButtonList);
    }


    public void FixedUpdate()
    {
        // Align is shown only between opening the chest and taking a relic.
        if (Main.Opend && !Main.Used)
        {
            Align.SetActive(true);
        }
        if (Main.Used)
        {
            Align.SetActive(false);
            ButtonsUI.Buttons[0].Text.text = ScriptLocalization.UI_Field_Object_RelicChest.RelicCase;
            ChoiceText.text = ScriptLocalization.UI_Field_Object_RelicChest.RelicCase;
        }
    }

    public void OpenRelicInven()
    {
        MasterAudio.PlaySound("Open_Skulls");
        if (!Main.Opend)
        {
            Eventobj.ChainUse();
            Main.Opend = true;
        }
        else
        {
            UIManager.inst.ArkPartUI.GetComponent<UI>().InstantiateInsp();
        }
    } 
    public void ESC()
    {
        Eventobj.ReturnMap();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// This is called when an item in this inventory is used; setting Used makes FixedUpdate hide
    /// the item area on the next tick.
    /// </summary>
    public override void UseScriptFunc(ItemObject itemob)
    {
        Reward(itemob.Item);
        Main.Used = true;
    }
}
