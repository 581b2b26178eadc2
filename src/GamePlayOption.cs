/*
 * Builds and saves the gameplay options page. Open fills eight option rows from the saved
 * GameOptions, and Apply copies each row's chosen index back into them and saves. Update applies a
 * language change at once. Row positions are fixed, so Options[n] must mean the same setting in
 * Open, Apply and Update. Deleting the save goes through a caution window whose confirm callback
 * wipes the save and quits.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePlayOption : OptionGen
{
    /// <summary>
    /// Prefab for the confirmation window; GameSaveDelete creates a fresh copy under this panel
    /// each time.
    /// </summary>
    public GameObject Cautionwindow;

    public void Awake()
    {

    }

    public override void Update()
    {
        base.Update();
        // The language row takes effect at once instead of waiting for Apply: the index is stored,
        // the language is switched and Open rebuilds every row with labels in the new language.
        // Open reads the saved values, so any unapplied choices in the other rows return to what
        // is stored.
        if (Options[0].BeforeState != Options[0].NowState)
        {
            SaveManager.NowData.GameOptions.Language = Options[0].NowState;
            SaveManager.LangSetOnly();
            Open();
        }
    }

    public override void Apply()
    {
        SaveManager.NowData.GameOptions.Language = Options[0].NowState;
        // Bool rows store index 1 as true and index 0 as false, whatever label that index shows.
        SaveManager.NowData.GameOptions.Description_Details = Convert.ToBoolean(Options[1].NowState);
        SaveManager.NowData.GameOptions.BattleAllyMute = Convert.ToBoolean(Options[2].NowState);
        SaveManager.NowData.GameOptions.DeleteGlasses = Convert.ToBoolean(Options[3].NowState);
        SaveManager.NowData.GameOptions.DefultSkillDelete = Convert.ToBoolean(Options[4].NowState);
        SaveManager.NowData.GameOptions.ViewSkillNum = Convert.ToBoolean(Options[5].NowState);
        SaveManager.NowData.GameOptions.Analytics = Convert.ToBoolean(Options[6].NowState);
        SaveManager.NowData.GameOptions.FastMode = Convert.ToBoolean(Options[7].NowState);
        SaveManager.savemanager.Save();
        base.Apply();
    }

    public override void Open()
    {
        base.Open();
        List<string> list = new List<string>();
        list.Add(ScriptLocalization.UI_Option.Bool_Off);
        list.Add(ScriptLocalization.UI_Option.Bool_On);

        // Labels in reverse order: on rows 4 and 6, which use list_3, a stored true selects index
        // 1 and so shows the Off label.
        List<string> list_3 = new List<string>();
        list_3.Add(ScriptLocalization.UI_Option.Bool_On);
        list_3.Add(ScriptLocalization.UI_Option.Bool_Off);



        List<string> list4 = new List<string>();
        list4.Add("한국어");
        list4.Add("English");
        list4.Add("Japanese");
        list4.Add("Chinese");
        list4.Add("Chinese Traditional");
        // The stored language value indexes this list in order, so 0 is the first entry; a new
        // language must go at the end to keep saved indices pointing at the same language.
        Options[0].Init("Language", ScriptLocalization.UI_Option_Gameplay.LangDesc, list4, SaveManager.NowData.GameOptions.Language, this);
        Options[1].Init(ScriptLocalization.UI_Option_Gameplay.SkillDetail, ScriptLocalization.UI_Option_Gameplay.SkillDetailDesc, list, SaveManager.NowData.GameOptions.Description_Details ? 1 : 0, this);
        Options[2].Init(ScriptLocalization.UI_Option_Gameplay.BattleAllyTalk, ScriptLocalization.UI_Option_Gameplay.BattleAllyTalkDesc, list, SaveManager.NowData.GameOptions.BattleAllyMute ? 1 : 0, this);
        Options[3].Init(ScriptLocalization.UI_Option_Gameplay.DeleteGlasses, ScriptLocalization.UI_Option_Gameplay.DeleteGlassesDesc, list, SaveManager.NowData.GameOptions.DeleteGlasses ? 1 : 0, this);
        Options[4].Init(ScriptLocalization.UI_Option_Gameplay.SkillAutoRemove, ScriptLocalization.UI_Option_Gameplay.SkillAutoRemoveDesc, list_3, SaveManager.NowData.GameOptions.DefultSkillDelete ? 1 : 0, this);
        Options[5].Init(ScriptLocalization.UI_Option_Gameplay.ViewSkillNum, ScriptLocalization.UI_Option_Gameplay.ViewSkillNumDesc, list, SaveManager.NowData.GameOptions.ViewSkillNum ? 1 : 0, this);
        Options[6].Init(ScriptLocalization.UI_Option_Gameplay.Analytics, ScriptLocalization.UI_Option_Gameplay.AnalyticsDesc, list_3, SaveManager.NowData.GameOptions.Analytics ? 1 : 0, this);
        Options[7].Init(ScriptLocalization.UI_Option_Gameplay.FastMode, ScriptLocalization.UI_Option_Gameplay.FastModeDesc, list, SaveManager.NowData.GameOptions.FastMode ? 1 : 0, this);
    }

    public void GameSaveDelete()
    {
        // The window gets savedeletedel as its confirm delegate, so the save is deleted only when
        // the window calls that delegate.
        PauseCautionWindow.ApplyDel apply = new PauseCautionWindow.ApplyDel(savedeletedel);
        var obj = Misc.UIInst(Cautionwindow, transform);
        obj.GetComponent<PauseCautionWindow>().init(ScriptLocalization.UI_Option_Gameplay.SaveDeleteCheck,apply);
    }

    public void savedeletedel()
    {
        // The application is closed straight after the delete instead of carrying on with the
        // session.
        SaveManager.savemanager.SaveDelete();
        Application.Quit();
    }
}
