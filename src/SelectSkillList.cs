/*
 * Skill-choice panel built by the static NewSelectSkillList, which instantiates the panel, fills
 * it with one button per skill and stores the skill list in the shared static ButtonList. Each
 * button gets the caller's click delegate followed by DeleteDel, so choosing a skill runs the
 * caller's handler and then closes the panel. CancelButton closes the panel and also cancels
 * battle target selection when a battle is running, while HideButton toggles the list between
 * hidden and shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Newtonsoft.Json.Linq;
using GameDataEditor;
using UnityEngine.UI;
using UnityEngine.AI;
using TMPro;
using Photon.Pun.Demo.Cockpit;
using System.Net.Security;

public class SelectSkillList : UI
{
    public GameObject Align, Skill, Backbutton;
    public Button BackUI;

    public TextMeshProUGUI Text;
    public CanvasGroup MainCanvasGroup;
    public GameObject ViewPort, HideButtonobj;
    public bool Hide;

    /// <summary>
    /// Shared by every panel, so creating a second panel replaces the list the first one stored.
    /// </summary>
    public static List<Skill> ButtonList = new List<Skill>();

    public static SelectSkillList NewSelectSkillList(bool back, string Desc, List<Skill> Skills, SkillButton.SkillClickDel Delegate,bool ManaView = true, bool HideButtonView = true)
    {
        var skls = UIManager.InstantiateActive(UIManager.inst.SelectSkillList).GetComponent<SelectSkillList>();
        ButtonList = Skills;
        skls.DisableBack = !back;
        skls.Text.text = Desc;
        skls.Hide = false;
        if (!HideButtonView)
        {
            skls.HideButtonobj.SetActive(false);
        }
        skls.BackUI = skls.Backbutton.GetComponent<Button>();
        if (!back)
            skls.Backbutton.SetActive(false);
        ChildClear.Clear(skls.Align.transform);
        // Assigning Delegate with = and then adding delete fixes the invocation order: the
        // caller's handler first, then the panel closes.
        var delete = new SkillButton.SkillClickDel(skls.DeleteDel);
        foreach (var e in Skills)
        {

            var btn = Instantiate(skls.Skill);
            btn.transform.SetParent(skls.Align.transform);
            Misc.UIInit(btn);
            btn.GetComponent<SkillButtonMain>().Skillbutton.InputData(e);
            btn.GetComponent<SkillButtonMain>().Skillbutton.ClickDelegate = Delegate;
            btn.GetComponent<SkillButtonMain>().Skillbutton.ClickDelegate += delete;
            if (!ManaView)
            {
                btn.GetComponent<SkillButtonMain>().Skillbutton.ManaView = false;
            }
        }
        return skls;
    }

    public void DeleteDel(SkillButton Mybutton)
    {
        Delete();
    }

    public void CancelButton()
    {

        Delete();
        if (BattleSystem.instance != null)
            BattleSystem.instance.TargetSelectCancel();
    }
    /// <summary>
    /// Visibility, raycast blocking and alpha are switched together, so a hidden panel no longer
    /// catches clicks.
    /// </summary>
    public void HideButton()
    {
        if (Hide == false)
        {
            ViewPort.SetActive(false);
            MainCanvasGroup.blocksRaycasts = false;
            MainCanvasGroup.alpha = 0;
            Hide = true;
        }
        else
        {
            ViewPort.SetActive(true);
            MainCanvasGroup.blocksRaycasts = true;
            MainCanvasGroup.alpha = 1;
            Hide = false;
        }
    }
}
