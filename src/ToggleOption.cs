/*
 * Option button that cycles through labels, showing the current one and putting its description
 * into the owning window while hovered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ToggleOption : OptionButton
{
    public string Desc;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI ToggleString;

    public int NowState; //현재 선택지

    public int BeforeState; //이전 선택지

    public List<string> ToggleList = new List<string>();

    public OptionGen Mainwindow;

    public override void Update()
    {
        // The label is set before base.Update mirrors texts, so a mirrored copy shows the new
        // choice in the same frame.
        ToggleString.text = ToggleList[NowState];
        base.Update();
    }

    public void Init(string Names,string Descs, List<string> TList,int Nowset, OptionGen og)
    {
        Name.text = Names;
        Desc = Descs;
        ToggleList = TList;
        NowState = Nowset;
        // BeforeState starts equal to NowState, which keeps Apply disabled until the choice
        // changes.
        BeforeState = NowState;
        Mainwindow = og;
    }

    public void Back()
    {
        // Wraps around: with 11 entries, Back from 0 goes to 10 and Next from 10 goes to 0.
        NowState--;
        if (NowState < 0)
            NowState = ToggleList.Count - 1;
    }

    public void Next()
    {
        NowState++;
        if (NowState >= ToggleList.Count)
            NowState = 0;
    }

    public override void PointerEnter()
    {
        base.PointerEnter();
        Mainwindow.Desc.text = Desc;
    }

    public override void PointerExit()
    {
        base.PointerExit();
        Mainwindow.Desc.text = string.Empty;
    }
}
