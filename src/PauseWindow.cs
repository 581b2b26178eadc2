/*
 * Pause menu that enables its restart and character-select buttons as game state allows, and
 * routes risky actions through a confirmation popup whose callback does the real work. The
 * scene-reset coroutines all clear the UI, fade the audio buses, save, unload Field and any Battle
 * scene, then reload Field. They differ in the game-over screen method they call and in what they
 * change before saving. Delete unmutes the music buses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;
using DG.Tweening;
using SO;
using GameDataEditor;
using UnityEngine.SceneManagement;
using I2.Loc;

public class PauseWindow : UI
{
    public List<OptionButton> Buttons;

    public GameObject Cautionwindow;

    public override void Start()
    {
        base.Start();
        // Buttons 1 and 2 start disabled; Update only ever enables them, so once on they stay on
        // for this window's life.
        Buttons[1].Interactable = false;
        Buttons[2].Interactable = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Quick restart needs the tutorial finished, a run in progress, at least two tries
        // recorded and casual mode off.
        if (SaveManager.NowData.TutorialEnd && PlayData.GameStarted && SaveManager.NowData.TryNum >= 2 && !SaveManager.NowData.GameOptions.CasualMode)
        {
            Buttons[1].Interactable = true;
        }

        if (PlayData.GameStarted)
        {
            Buttons[2].Interactable = true;
        }

        // During the story part button 2 is enabled even before a run starts, and its label is
        // replaced with the skip-story text.
        if (PlayData.StoryPart)
        {
            Buttons[2].Interactable = true;
            Buttons[2].GetComponentInChildren<TextMeshProUGUI>().text = ScriptLocalization.UI_Pause.SkipStory;
        }
    }

    public void Continue()
    {
        Delete();
    }

    public void Restart()
    {
        PauseCautionWindow.ApplyDel czn = new PauseCautionWindow.ApplyDel(Restartdel);
        Misc.UIInst(Cautionwindow, this.transform).GetComponent<PauseCautionWindow>().init(ScriptLocalization.UI_Pause.QuickRestart_Msg, czn);
    }

    void Restartdel()
    {
        DataCollectMgr.GameEnd(false);
        // The coroutine runs on UIManager.inst, so its lifetime belongs to that object rather than
        // to this window, on which Delete is called right after.
        UIManager.inst.StartCoroutine(RestartCo());
        Delete();
    }

    public void CharSelect()
    {
        PauseCautionWindow.ApplyDel czn = new PauseCautionWindow.ApplyDel(CharSelectdel);
        // Uses the same confirmation message as Restart.
        Misc.UIInst(Cautionwindow, this.transform).GetComponent<PauseCautionWindow>().init(ScriptLocalization.UI_Pause.QuickRestart_Msg, czn);
    }

    void CharSelectdel()
    {
        DataCollectMgr.GameEnd(false);
        UIManager.inst.StartCoroutine(ReturnArk());
        Delete();
    }

    public void OpenGameOption()
    {
        UIManager.OpenOption();
    }

    public void QuitGame()
    {
        // Only a run in progress asks for confirmation; otherwise the game saves and quits at
        // once.
        if (PlayData.GameStarted)
        {
            PauseCautionWindow.ApplyDel czn = new PauseCautionWindow.ApplyDel(QuitGameDel);
            Misc.UIInst(Cautionwindow, this.transform).GetComponent<PauseCautionWindow>().init(ScriptLocalization.UI_Pause.Quit_Msg, czn);
        }
        else
            QuitGameDel();
    }

    public static void QuitGameDel()
    {
        SaveManager.savemanager.Save();
        Application.Quit();

    }
    /// <summary>
    /// Unmutes the three music buses; the Ambi bus is left as it is.
    /// </summary>
    public override void Delete()
    {
        base.Delete();
        MasterAudio.UnmuteBus("BattleBGM", true);
        MasterAudio.UnmuteBus("BGM", true);
        MasterAudio.UnmuteBus("FieldBGM", true);
    }

    IEnumerator RestartCo()
    {
        // Waits for the fade coroutine to complete before anything is torn down.
        yield return UIManager.inst.StartCoroutine(UIManager.inst.FadeSquare_Out());

        UIManager.DestroyAllUI();

        MasterAudio.FadeBusToVolume("BattleBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("FieldBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("BGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("Ambi", 0.0f, 1f);

        SaveManager.savemanager.Save();

        // The unloads are not awaited; only the Field load is, so the steps after it run once the
        // fresh Field scene has loaded.
        SceneManager.UnloadSceneAsync("Field");
        if (BattleSystem.instance != null)
        {
            SceneManager.UnloadSceneAsync("Battle");
        }

        yield return SceneManager.LoadSceneAsync("Field");

        // After a 0.1 s wait a StartPartySelect with SelectNum 2 is applied and the stage started,
        // then the UI is cleared again for the game-over screen's quick restart.
        yield return new WaitForSeconds(0.1f);

        StartPartySelect Temp = new StartPartySelect();
        Temp.SelectNum = 2;
        Temp.Apply(true);

        FieldSystem.instance.StageStart(string.Empty);

        UIManager.DestroyAllUI();
        LoopScript loop = UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>();

        loop.QuickRestart();
    }

    public static IEnumerator ReturnArk()
    {

        UIManager.DestroyAllUI();
        LoopScript loop = UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>();

        loop.Init();

        // Leaving during the story part marks the tutorial finished, before Save so the flag is
        // stored.
        if (PlayData.StoryPart == true)
        {
            SaveManager.NowData.TutorialEnd = true;
            PlayData.StoryPart = false;
        }

        MasterAudio.FadeBusToVolume("FieldBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("BattleBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("BGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("Ambi", 0.0f, 1f);

        SaveManager.savemanager.Save();


        SceneManager.UnloadSceneAsync("Field");
        if (BattleSystem.instance != null)
        {
            SceneManager.UnloadSceneAsync("Battle");
        }

        yield return SceneManager.LoadSceneAsync("Field");
    }

    public static IEnumerator TempClear()
    {

        if (PlayData.StoryPart == true)
        {
            SaveManager.NowData.TutorialEnd = true;
            PlayData.StoryPart = false;
        }
        UIManager.DestroyAllUI();
        // Unlike ReturnArk, SaveedKey is cleared before saving and the game-over screen is opened
        // through TempClear instead of Init.
        SaveManager.NowData.SaveedKey = string.Empty;
        LoopScript loop = UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>();

        loop.TempClear();
        MasterAudio.FadeBusToVolume("FieldBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("BattleBGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("BGM", 0.0f, 1f);
        MasterAudio.FadeBusToVolume("Ambi", 0.0f, 1f);

        SaveManager.savemanager.Save();

        SceneManager.UnloadSceneAsync("Field");
        if (BattleSystem.instance != null)
        {
            SceneManager.UnloadSceneAsync("Battle");
        }

        yield return SceneManager.LoadSceneAsync("Field");
    }
}
