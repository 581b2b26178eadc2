/*
 * Runs the store's main menu and opens its buy, identify and lab sub-windows. Start builds a
 * SelectButtons row whose entries depend on the FieldStore and LabStart flags, and the sub-windows
 * call Start again when they close to rebuild it. Init receives the stock list that is later
 * handed to BuyWindow as the same object. Update replays the close animation every frame while
 * this UI is the active one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using I2.Loc;

public class StoreUIMain : UI
{
    public Transform MainMenuButtons;
    public Animator MainAni;
    public GameObject BuyUI;
    public GameObject LabUI;
    public GameObject IdentifyUI;
    public SelectButtons ButtonsUI;

    public List<ItemBase> SellItems;
    public FieldStore MainStore;

    public bool FieldStore;
    public bool LabStart;
    public bool Lab;
    public Sprite LabImage;
    public Sprite Lab_Noglass;
    public Image BackNPCImage;

    public override void Start()
    {
        base.Start();

        GameObject ButtonA = UIManager.InstantiateActive(UIManager.inst.SelectButtons);
        ButtonA.transform.position = MainMenuButtons.position;
        // Placed at MainMenuButtons, then shifted 140 units left in local space.
        ButtonA.transform.localPosition += new Vector3(-140, 0);
        ButtonsUI = ButtonA.GetComponent<SelectButtons>();

        List<ButtonData> Buttons = new List<ButtonData>();
        if (FieldStore) Buttons = FieldStoreButtons();
        // If both flags are set, the lab list replaces the field store list.
        if (LabStart) Buttons = LabStartButtons();

        // Leave is always appended last and gets text only, with no call.
        ButtonData Btn = new ButtonData();
        Btn.Text = ScriptLocalization.UI_Field_Object.Leave;
        Buttons.Add(Btn);

        MainAni.Play("Main_Open");
        ButtonA.GetComponent<SelectButtons>().Init(Buttons);
        ButtonA.GetComponent<SelectButtons>().ClickNoCancel = true;
    }

    public List<ButtonData> FieldStoreButtons()
    {
        List<ButtonData> Buttons = new List<ButtonData>();
        ButtonData Btn0 = new ButtonData();
        Btn0.Text = ScriptLocalization.UI_Store.Buy;
        Btn0.call = () =>
        {
            GameObject T = UIManager.InstantiateActive(BuyUI);
            MainAni.Play("Main_Close");
            // BuyWindow receives SellItems itself, not a copy, and writes the remaining stock back
            // into it on close.
            T.GetComponent<BuyWindow>().Init(this, SellItems);
        };
        ButtonData Btn1 = new ButtonData();
        Btn1.Text = ScriptLocalization.UI_Store.IdentifyTab;
        Btn1.call = () =>
        {
            GameObject T = UIManager.InstantiateActive(IdentifyUI);
            MainAni.Play("Main_Close");
            T.GetComponent<StoreIdentifyUI>().Init(this);
        };
        Buttons.Add(Btn0);
        Buttons.Add(Btn1);
        return Buttons;
    }

    public List<ButtonData> LabStartButtons()
    {
        List<ButtonData> Buttons = new List<ButtonData>();
        ButtonData Btn0 = new ButtonData();
        Btn0.Text = ScriptLocalization.UI_Store.Lab;
        Btn0.call = () =>
        {
            GameObject T = UIManager.InstantiateActive(LabUI);
            MainAni.Play("Main_Close");
            T.GetComponent<ArkUpgrade>().Init(this);
        };
        Buttons.Add(Btn0);

        return Buttons;
    }

    public void Init(List<ItemBase> Items)
    {
        SellItems = Items;

        if (LabStart || Lab)
        {
            // The DeleteGlasses option picks between the two lab portraits.
            if (SaveManager.NowData.GameOptions.DeleteGlasses)
            {
                BackNPCImage.sprite = Lab_Noglass;
            }
            else
            {
                BackNPCImage.sprite = LabImage;
            }
        }
    }

    void Update()
    {
        // Runs each frame this UI is active, so the close animation, the Back flag and, for field
        // stores, CamChange(false, false) are applied again every frame.
        if (UIManager.NowActiveUI == this)
        {

            MainAni.Play("Main_Close");
            MainAni.SetBool("Back", true);
            if (FieldStore)
            {
                FieldSystem.instance.CamChange(false, false);
            }
        }
    }

    /// <summary>
    /// Left empty, so the base UI.Delete is not run for this window.
    /// </summary>
    public override void Delete()
    {

    }

}
