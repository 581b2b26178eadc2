/*
 * Window for the healing field object. The first use is free and sets the owning Healing's First
 * flag. Later uses cost 800 gold, and FixedUpdate disables the button when gold is short. Each use
 * heals the whole party and revives incapacitated members at a smaller share.
 */
using I2.Loc;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HealingEvent : MonoBehaviour
{
    public SelectButtons ButtonsUI;
    public EventObject Eventobj;
    Healing Main;
    public TextMeshProUGUI ButtonText;
    public Button Healbutton;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Init(EventObject Evo, Healing MainEn)
    {
        Main = MainEn;
        Eventobj = Evo;
        List<ButtonData> ButtonList = new List<ButtonData>();
        ButtonData Button1 = new ButtonData();
        Button1.Text = ScriptLocalization.UI_Field_Object_Healing.Use;

        Button1.NoDelete = true;
        Button1.call = delegate () { Healing(); };
        ButtonData Button2 = new ButtonData();
        Button2.Text = ScriptLocalization.UI_Field_Object.Leave;
        Button2.call = delegate () { ESC(); };
        ButtonList.Add(Button1);
        ButtonList.Add(Button2);
        ButtonsUI.Init(ButtonList);
        FieldSystem.instance.ShareAllyWindowEquipOn();
    }

    public void FixedUpdate()
    {
        if (Main.First)
        {
            ButtonText.text = ScriptLocalization.UI_Field_Object_Healing.Use + " (800 " + ScriptLocalization.System.Gold + ")";
        }
        else
        {
            ButtonText.text = ScriptLocalization.UI_Field_Object_Healing.Use + " (" + ScriptLocalization.UI_Field_Object_Enchant.Sale + ")";
        }

        // Only paid uses check gold, so a free use stays available at any gold amount.
        if (Main.First && PlayData.Gold < 800)
        {
            Healbutton.interactable = false;
        }
        else
        {
            Healbutton.interactable = true;
        }
    }
    public void Healing()
    {
        // ChainUse runs on every use, free or paid.
        Eventobj.ChainUse();
        if (Main.First)
        {
            PlayData.Gold -= 800;
        }
        else
        {
            Main.First = true;
        }
        foreach (Character user in PlayData.TSavedata.Party)
        {
            if (user.Incapacitated)
            {
                user.Incapacitated = false;
                // Hp is set to 1 before healing, so the revived member's heal starts from 1.
                user.Hp = 1;
                // Revived members heal by PerToNum of max HP with 25 and the others with 40,
                // truncated to int.
                user.HealHP((int)Misc.PerToNum(user.get_stat.maxhp, 25));
            }
            else
            {
                user.HealHP((int)Misc.PerToNum(user.get_stat.maxhp, 40));
            }
        }
    }

    public void ESC()
    {

        FieldSystem.instance.ShareAllyWindowOff();

        Eventobj.ReturnMap();
        Destroy(this.gameObject);
    }

}
