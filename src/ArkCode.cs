/*
 * Drives the ark hub scene. Start decides once, from save statistics, which optional NPCs and
 * dialogue variants appear. Update then re-applies every frame which doors, entrances and HUD
 * pieces are visible, based on PlayData and SaveManager flags. The room is entered either through
 * FirstStart, which plays story_0 and then calls LucyRoomStart, or through LucyRoomStart directly.
 * Interaction hooks such as Store, Mirror, VendingUse and GoArk open UI prefabs through UIManager.
 * _LucyRoomEventPrologue clears Try1Ark and saves, which makes Update swap the event entrance back
 * to the normal one.
 */
using DarkTonic.MasterAudio;
using Rewired;
using Spine;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ArkCode : MonoBehaviour
{
    public GameObject MainArk;
    public GameObject LucyRoom;
    public Transform LucyRoomStartPos;
    /// <summary>
    /// Target for the RecMode camera lock in Update; when it is null the lock still stops the
    /// camera but does not move it.
    /// </summary>
    Transform CameraPos;
    bool RecMode;
    public GameObject StartingParty;
    public GameObject LabStartUI;
    public GameObject LabStoreUI;
    public GameObject NPCs;

    public GameObject Try1Arkobject;

    public MapChange ReturnArkChange;
    public MapChange StageStartMap;
    public MapChange MapChangeLucyRoom;
    public CutSceneMain LucyRoomStartAni;
    public Dialogue DemoNotice;
    /// <summary>
    /// Cached by LucyRoomStart from InvenUPUI; while it stays null and FadePlayerstop is disabled,
    /// Update keeps calling LucyRoomStartAni.SimplePlay.
    /// </summary>
    LoopScript StartUI;
    public Story_Zero story_0;

    public GameObject LucyRoomIn;
    public GameObject LucyRoomEventIn;
    public Dialogue PrologueLucyRoom;
    public GameObject Vending;

    public GameObject Rerin;
    public GameObject ReturnArkCol;

    public GameObject GameStartDoor_Start;
    public GameObject GameStartDoor;

    public GameObject HopemodeObject;
    public GameObject HopemodeinfoUI;

    public GameObject Story_7;
    public List<Dialogue> AzarTalks;
    [HideInInspector]
    public Dialogue AzarTalkRandom;

    public Dialogue MiyaTalk1;
    public Dialogue MiyaTalk2;
    [HideInInspector]
    public Dialogue MiyaTalk;

    /// <summary>
    /// Indexed by position in Start, so the main list needs at least five entries and the quest
    /// list at least three, or the indexing throws.
    /// </summary>
    public List<GameObject> UnlockMainNPCList = new List<GameObject>();
    public List<GameObject> UnlockQuestNPCList = new List<GameObject>();

    void Start()
    {
        // One-shot flag: cleared before the wake-up animation plays, so the forced animation
        // happens only once.
        if (PlayData.DreamWakeScene)
        {
            PlayData.DreamWakeScene = false;
            LucyRoomStartAni.GetComponent<Animator>().Play("LucyDreamWakeUp");
        }

        AzarTalkRandom = GameDataEditor.ListExtensions.Random(AzarTalks);

        if (SaveManager.NowData.MiyaTalk)
            MiyaTalk = MiyaTalk2;
        else
            MiyaTalk = MiyaTalk1;

        // Hide all first, then re-enable each main NPC whose character has a PlayNum of 1 or more;
        // for example, if only Hein was played, only index 2 shows.
        foreach (var item in UnlockMainNPCList)
        {
            item.SetActive(false);
        }

        if (SaveManager.NowData.statistics.GetCharData(GameDataEditor.GDEItemKeys.Character_Phoenix).PlayNum >= 1)
            UnlockMainNPCList[0].SetActive(true);
        if (SaveManager.NowData.statistics.GetCharData(GameDataEditor.GDEItemKeys.Character_MissChain).PlayNum >= 1)
            UnlockMainNPCList[1].SetActive(true);
        if (SaveManager.NowData.statistics.GetCharData(GameDataEditor.GDEItemKeys.Character_Hein).PlayNum >= 1)
            UnlockMainNPCList[2].SetActive(true);
        if (SaveManager.NowData.statistics.GetCharData(GameDataEditor.GDEItemKeys.Character_Control).PlayNum >= 1)
            UnlockMainNPCList[3].SetActive(true);
        if (SaveManager.NowData.statistics.GetCharData(GameDataEditor.GDEItemKeys.Character_Priest).PlayNum >= 1)
            UnlockMainNPCList[4].SetActive(true);

        foreach (var item in UnlockQuestNPCList)
        {
            item.SetActive(false);
        }

        // Quest NPCs unlock by the count of unlocked characters: 2 or more shows index 2, 4 or
        // more adds index 1, and at 6 or more index 0 appears only when the Misc.RandomPer roll
        // succeeds, so it can differ between visits.
        if (SaveManager.NowData.unlockList.UnlockCharacter.Count >= 2)
            UnlockQuestNPCList[2].SetActive(true);
        if (SaveManager.NowData.unlockList.UnlockCharacter.Count >= 4)
            UnlockQuestNPCList[1].SetActive(true);
        if (SaveManager.NowData.unlockList.UnlockCharacter.Count >= 6)
            if (Misc.RandomPer(100, 10))
                UnlockQuestNPCList[0].SetActive(true);

        // Shown only in casual mode while the DataPath2_Steam file exists; Vending.HopemodeExit
        // deletes that file.
        if (SaveManager.NowData.GameOptions.CasualMode && File.Exists(SaveManager.savemanager.DataPath2_Steam))
            HopemodeObject.SetActive(true);
        else
            HopemodeObject.SetActive(false);
    }
    public void VendingUse()
    {
        UIManager.InstantiateActive(UIManager.inst.CodeUI);
    }
    public void TalkMiya()
    {
        // The current variant plays before the flag is set, so the switch to MiyaTalk2 takes
        // effect on the next Start, not immediately.
        MiyaTalk.Activate();
        SaveManager.NowData.MiyaTalk = true;
    }
    public void TalkAzar()
    {
        AzarTalkRandom.Activate();
    }
    /// <summary>
    /// Runs every frame and overwrites these active states, so toggling the same objects elsewhere
    /// lasts only until the next frame.
    /// </summary>
    void Update()
    {
        if (!StageSystem.instance.enabled)
        {
            FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
        }

        // Before a run, Rerin and TimeMoney show while the party inventory, ally align and LucyM
        // are hidden; once a run has started, only TimeMoney and Rerin are hidden and the rest is
        // left as is.
        if (!PlayData.GameStarted)
        {
            Rerin.SetActive(true);
            PartyInventory.Ins.gameObject.SetActive(false);
            FieldSystem.instance.FieldAllyAlign.SetActive(false);
            FieldSystem.instance.LucyM.gameObject.SetActive(false);
            UIManager.inst.TimeMoney.SetActive(true);
        }
        else
        {
            UIManager.inst.TimeMoney.SetActive(false);
            Rerin.SetActive(false);
        }

        // While RecMode is on, the camera is stopped and eased toward CameraPos with a 2 second
        // smooth time.
        if (RecMode)
        {
            FieldSystem.instance.CamStop = true;
            FieldSystem.instance.MainCamSmooth.smoothtime = 2f;
            if (CameraPos != null)
            {
                FieldSystem.instance.MainCamSmooth.Move(CameraPos.position);
                FieldSystem.instance.MainCamSmooth.Rotate(CameraPos.rotation);
            }
        }
        if(StartUI == null && !UIManager.inst.FadePlayerstop.enabled)
        {
            LucyRoomStartAni.SimplePlay();
        }

        // The event entrance applies only on try 1 while Try1Ark is set; _LucyRoomEventPrologue
        // clears Try1Ark, which flips this back to the normal entrance on the next frame.
        if(SaveManager.NowData.TryNum == 1 && SaveManager.NowData.Try1Ark)
        {
            Try1Arkobject.SetActive(true);
            LucyRoomIn.SetActive(false);
            LucyRoomEventIn.SetActive(true);
        }
        else
        {
            Try1Arkobject.SetActive(false);
            LucyRoomIn.SetActive(true);
            LucyRoomEventIn.SetActive(false);
        }
        // TryNum 0 shows the starting door and hides ReturnArkCol; otherwise the regular door
        // shows and ReturnArkCol keeps whatever state it has.
        if (SaveManager.NowData.TryNum == 0)
        {
            ReturnArkCol.SetActive(false);
            GameStartDoor_Start.SetActive(true);
            GameStartDoor.SetActive(false);
        }
        else
        {
            GameStartDoor_Start.SetActive(false);
            GameStartDoor.SetActive(true);
        }

        if (PlayData.StoryPart)
            NPCs.SetActive(false);
        else
            NPCs.SetActive(true);
    }
    public void LucyRoomEvent()
    {
        StartCoroutine(_LucyRoomEventPrologue());
    }
    /// <summary>
    /// Waits 2 real seconds, unaffected by timeScale, then starts the prologue. Try1Ark,
    /// TutorialEnd, the cleared party and StoryPart are all set before Save, so they go out in that
    /// save.
    /// </summary>
    public IEnumerator _LucyRoomEventPrologue()
    {
        yield return new WaitForSecondsRealtime(2f);
        PrologueLucyRoom.Activate();
        UIManager.inst.LetterBoxOn = true;

        SaveManager.NowData.Try1Ark = false;
        SaveManager.NowData.TutorialEnd = true;
        PlayData.TSavedata.Party.Clear();
        PlayData.StoryPart = false;
        SaveManager.savemanager.Save();
        PlayData.GameStarted = false;
    }
    public void RoomBadAniPlay()
    {
        LucyRoomStartAni.SimplePlay();
    }
    public void DemoStart()
    {
    }
    public void MoveTutorial()
    {
        TutorialSystem.TutorialFlag(0);
    }
    public void InterTutorial()
    {
        TutorialSystem.TutorialFlag(1);
    }
    /// <summary>
    /// Makes the Lucy room the current map with a 0.5-alpha black fog and the field map disabled.
    /// If InvenUPUI holds a LoopScript, that script gets a back-reference to this object. Otherwise
    /// the screen is forced black and _LucyRoomStart fades it back in over 0.2 seconds after a 0.1
    /// second real-time wait.
    /// </summary>
    public void LucyRoomStart()
    {
        FieldSystem.instance.FogColor = new Color(0, 0, 0, 0.5f);
        FieldSystem.instance.FieldMapDisable();
        FieldSystem.instance.NowMap = LucyRoom.GetComponent<StageMapChange>();
        LucyRoom.SetActive(true);
        LucyRoomStartAni.enabled = true;
        UIManager.inst.LetterBoxOn = false;
        StartUI = UIManager.inst.InvenUPUI.GetComponentInChildren<LoopScript>();
        if (StartUI != null)
        {
            UIManager.inst.InvenUPUI.GetComponentInChildren<LoopScript>().MainArkCode = this;
        }
        else
        {
            UIManager.inst.ForceFadeOut();
            StartCoroutine(_LucyRoomStart());
        }
        MasterAudio.PlaySound("WindLoop",0.1f);
    }
    /// <summary>
    /// Intro sequence: after 0.1 s it starts the lab ambience, the letterbox and a black
    /// full-screen image that is handed to story_0. Camera updates stay frozen until the story
    /// ends.
    /// </summary>
    public IEnumerator FirstStart()
    {
        yield return new WaitForSeconds(0.1f);
        MasterAudio.PlaySound("Ambi_LabAmbi");
        UIManager.inst.LetterBoxOn = true;
        StartCoroutine(UIManager.inst.FadeBlack_In(1f));
        UI BackWindow = UIManager.InstantiateActive(UIManager.inst.SimpleImageUI).GetComponent<UI>();
        BackWindow.GetComponent<Image>().color = Color.black;

        yield return new WaitForSeconds(1);
        FieldSystem.instance.MapCamUpdateStop = true;
        FieldSystem.instance.CamStop = true;
        story_0.Active(BackWindow);

        // Gives story_0 at least 3 real seconds, then checks End once per physics step until it
        // turns true.
        yield return new WaitForSecondsRealtime(3);


        while (true)
        {
            yield return new WaitForFixedUpdate();
            if (story_0.End)
                break;
        }
        MasterAudio.StopAllOfSound("Ambi_LabAmbi");

        // The map jump runs before LucyRoomStart, which then sets NowMap and fog for the room; the
        // camera locks are released only after both.
        MapChangeLucyRoom.GetComponent<MapChange>().GoMap();

        LucyRoomStart();
        UIManager.inst.LetterBoxOn = false;
        FieldSystem.instance.MapCamUpdateStop = false;
        FieldSystem.instance.CamStop = false;
    }
    public IEnumerator _LucyRoomStart()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        StartCoroutine(UIManager.inst.FadeBlack_In(0.2f));
    }

    /// <summary>
    /// Before a run, opens the lab start UI with no items. During a run, opens the lab store with
    /// PlayData.StoreItems, calling Init only while the spawned store's SellItems is still null.
    /// </summary>
    public void Store()
    {
        if (PlayData.GameStarted)
        {
            StoreUIMain LabStorScr = UIManager.InstantiateActive(LabStoreUI).GetComponent<StoreUIMain>();
            if (LabStorScr.SellItems == null)
            {
                LabStorScr.Lab = true;
                LabStorScr.Init(PlayData.StoreItems);
            }
        }
        else
        {
            StoreUIMain LabStorScr = UIManager.InstantiateActive(LabStartUI).GetComponent<StoreUIMain>();
            LabStorScr.LabStart = true;
            LabStorScr.Init(null);
        }
    }
    public void Mirror()
    {
        UIManager.InstantiateActive(StartingParty);
    }
    public void ReturnArk()
    {
        ReturnArkChange.GoMapBlack();
    }
    public void LabTutorial()
    {
    }
    public void VendingTutorial()
    {
    }
    public void PartTutorial()
    {
        // Tutorial 17 fires only during a run.
        if (PlayData.GameStarted)
        {
            TutorialSystem.TutorialFlag(17);
        }
    }

    public void GoArk()
    {
        // Ignored once a run has started.
        if (!PlayData.GameStarted)
        {
            StartCoroutine(_Goark());
        }
    }
    /// <summary>
    /// After 0.5 real seconds, resets PlayData and reloads the temp save, then opens exactly one
    /// UI. That is the mode selector on the first visit (the flag is set so it appears once), hope
    /// mode info in casual mode with the DataPath2_Steam file present, and otherwise party
    /// selection with Init(2).
    /// </summary>
    IEnumerator _Goark()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        PlayData.init();

        SaveManager.savemanager.TempSaveLoad();

        if (!SaveManager.NowData.ModeSelectView)
        {
            SaveManager.NowData.ModeSelectView = true;
            UIManager.InstantiateActive(UIManager.inst.ModeSelectUI);
        }
        else if(SaveManager.NowData.GameOptions.CasualMode && File.Exists(SaveManager.savemanager.DataPath2_Steam))
        {
            UIManager.InstantiateActive(HopemodeinfoUI);
        }
        else
        {
            UIManager.InstantiateActive(UIManager.inst.PartyAddUI).GetComponent<StartPartySelect>().Init(2);
        }
    }
}
