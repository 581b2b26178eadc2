/*
 * Keeps one persistent manager (inst) and a static window stack: NowActiveUI is the front window,
 * BeforeUI holds earlier ones, and WaitUi holds windows waiting their turn. InstantiateActive
 * creates a prefab under ActiveSlot, then queues it, pushes it through NewUI or just reparents it.
 * When the front is deleted, BackButton or UICheck bring back the last BeforeUI entry, a queued
 * window or a leftover child. Update turns Escape into back or pause, and the fade coroutines hold
 * and release the player around their animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class UIManager : MonoBehaviour
{
    public GameObject MasterAudioObject = null;

    public GameObject ActiveSlot = null;
    public GameObject UISlot = null;
    public GameObject InvenUPUI = null;

    public GameObject EventUnder = null;
    public GameObject FadeLayer = null;
    public GameObject FadeUp = null;
    public Image Block = null;
    public GameObject LoadingObejct = null;

    private bool _LetterBoxOn = false;
    /// <summary>
    /// Setting it drives the letterbox animator's On flag and the field canvas animator's Off flag,
    /// then moves TextDialogue under FadeUp when on or back under EventUnder when off;
    /// FieldSystem.instance must exist.
    /// </summary>
    public bool LetterBoxOn
    {
        get { return _LetterBoxOn; }
        set { LetterBoxAni.SetBool("On", value); FieldSystem.instance.MainUICanvasAni.SetBool("Off", value); _LetterBoxOn = value; UIManager.inst.TextDialogue.transform.SetParent(value ? FadeUp.transform : EventUnder.transform); }
    }
    /// <summary>
    /// Built on each read from the UI components under MainCanvas, keeping only those with EventUI
    /// set; GetComponentsInChildren without arguments skips inactive objects, and i-- after
    /// RemoveAt stops the next entry from being skipped.
    /// </summary>
    public static List<UI> EventUI
    {
        get { List<UI> Temp = new List<UI>(); Temp = inst.MainCanvas.GetComponentsInChildren<UI>().ToList(); for (int i = 0; i < Temp.Count; i++) { if (!Temp[i].EventUI) { Temp.RemoveAt(i); i--; } }  return Temp; }
    }

    public GameObject SelectSkillList = null;
    public GameObject SelectButtons = null;

    public GameObject StoreUI = null;
    public GameObject RewardUI = null;
    public GameObject TutorialUI = null;
    public GameObject DemoEndUI = null;
    public GameObject PartyAddUI = null;
    public GameObject SimpleImageUI = null;
    public GameObject GameOverUI = null;
    
    public GameObject CharstatUI = null;
    public GameObject PauseUI = null;
    public GameObject UnlockUI = null;
    public GameObject PassiveUnlockUI = null;
    public GameObject AllItemViewUI = null;
    public GameObject AllBuffViewUI = null;
    public GameObject BattleTalkTextUI = null;
    public GameObject ArkPartUI = null;
    public GameObject CodeUI = null;
    public GameObject JournalImage = null;

    public GameObject UnknownText = null;
    public GameObject DebugLoad = null;

    public GameObject ModeSelectUI = null;
    public GameObject HopeModeLevelDownUI = null;

    public static bool GetIsdialogue = false;

    public MainUICanvas MainCanvas = null;
    public RectTransform MainCavnasRect = null;
    public Camera UIcamera = null;
    public Animator UIcameraAni = null;
    public GameObject FadeSquareAniOb = null;
    public PlayerStop FadePlayerstop = null;

    public Animator FadeColorAni = null;
    public Animator LetterBoxAni = null;
    [HideInInspector]
    public Animator[] FadeAni = null;
    public InventoryManager PartyInven = null;

    public GameObject TimeMoney = null;
    public Text TimeMoneyText = null;
    public Text TimeMoneyText2 = null;

    public Animator SaveProgress = null;
    public TextMeshProUGUI Version = null;

    public Transform AllyWindowAlign = null;

    public DialogueUI TextDialogue = null;

    public static UIManager inst = null;
    public static UI NowActiveUI = null;
    public static List<UI> BeforeUI = new List<UI>();
    public static Queue<UI> WaitUi = new Queue<UI>();

    /// <summary>
    /// True after OpenOption; while it is true, Update ignores Escape.
    /// </summary>
    public static bool MainOptionOut = false;

    /// <summary>
    /// A second manager destroys itself and its own MainCanvas, so only the first survives
    /// DontDestroyOnLoad; MasterAudio is created beforehand if no instance exists yet.
    /// </summary>
    private void Awake()
    {
        if(!MasterAudio.Instance)
        {
            Instantiate(MasterAudioObject);
        }

        if (inst)
        {
            Destroy(gameObject);
            Destroy(MainCanvas.gameObject);
            return;
        }

        inst = this;
    
        DontDestroyOnLoad(gameObject);
        FadeAni = FadeSquareAniOb.GetComponentsInChildren<Animator>();
        PartyInventory.InvenM = PartyInven;
        TextDialogue.Init();

        ChildClear.Clear(UISlot.transform);
        ChildClear.Clear(ActiveSlot.transform);

        Version.text = Application.version;
    }
    void Start()
    {
     
    }
    public void JournalImageOut(Sprite Spriteimg)
    {
        StartCoroutine(_JournalImageOut(Spriteimg));
    }
    /// <summary>
    /// Fades out at speed 2, shows the journal sprite at native size, fades back in at speed 1, and
    /// only then lets the image catch raycasts, so it cannot be clicked while fading in.
    /// </summary>
    public IEnumerator _JournalImageOut(Sprite Spriteimg)
    {
        yield return StartCoroutine(FadeBlack_Out(2f));
        Image Temp = InstantiateActive(JournalImage).GetComponent<Image>();
        Temp.sprite = Spriteimg;
        Temp.SetNativeSize();
        yield return StartCoroutine(FadeBlack_In(1f));
        Temp.raycastTarget = true;
    }

    /// <summary>
    /// Returns true when something blocks the pause window: a fade holding the player, a scene
    /// other than Battle or Field, Battle without BattleSystem, target selection, minimap map mode,
    /// a manual battle pause, a closed ActWindow, or an IgnorPause window in front or under
    /// InvenUPUI.
    /// </summary>
    public bool PauseWindowOpenCheck()
    {
        bool Check = false;

        if (FadePlayerstop.enabled)
        {
            Check = true;
        }
        else if (SceneManager.GetActiveScene().name != "Battle" && SceneManager.GetActiveScene().name != "Field")
        {
            Check = true;
        }
        else if (SceneManager.GetActiveScene().name == "Battle" && BattleSystem.instance == null)
        {
            Check = true;
        }

        if (FieldSystem.instance != null)
        {
            if(FieldSystem.instance.TargetSelecting || FieldSystem.instance.MiniMap.MapMode)
            {
                Check = true;
            }
        }


        if (BattleSystem.instance != null)
        {
            if (BattleSystem.instance.PauseManual)
            {
                Check = true;
            }

            if (BattleSystem.instance.TargetSelecting)
            {
                Check = true;
            }

            if(!BattleSystem.instance.ActWindow.On)
            {
                Check = true;
            }
        }

        if (!Misc.NullCheck(NowActiveUI) && NowActiveUI.IgnorPause)
        {
            Check = true;
        }

        if (Check == false)
        {
            UI[] Temp = InvenUPUI.GetComponentsInChildren<UI>();
            foreach (var item in Temp)
            {
                if (item.IgnorPause)
                {
                    Check = true;
                }
            }
        }
        
        return Check;
    }

    /// <summary>
    /// Escape counts only while the left mouse button is up and no option scene is out; UICheck
    /// runs first so NowActiveUI is current before choosing between closing it and opening pause.
    /// </summary>
    void Update()
    {
        TimeMoneyText.text = SaveManager.NowData.TimeMoney.ToString();

        if (Input.GetKeyDown(KeyCode.Escape) && !Input.GetMouseButton(0) && MainOptionOut == false)
        {
            UICheck();

            if (!Misc.NullCheck(NowActiveUI) && !NowActiveUI.DisableBack)
            {  
                BackButton();
            }
            else if (!PauseWindowOpenCheck())
            {
                // During a run outside story parts, with one living ally and ViewReti unset,
                // Escape shows the localized Reti text once instead of pausing; setting ViewReti
                // lets the next Escape open pause.
                if (PlayData.GameStarted && !SaveManager.NowData.ViewReti && !PlayData.StoryPart && PlayData.TempBattleTeam.AliveChars.Count == 1)
                {
                    UnknownText ChatTemp = InstantiateActive(inst.UnknownText).GetComponent<UnknownText>();
                    StartCoroutine(ChatTemp.NomalString(I2.Loc.ScriptLocalization.System_Unknown.Reti));
                    SaveManager.NowData.ViewReti = true;
                }
                else
                {
                    InstantiateActive(PauseUI);
                }
            }
        }

        // The Block image catches clicks only while a front window and at least one earlier window
        // both exist.
        if (BeforeUI.Count != 0 && !Misc.NullCheck(NowActiveUI))
        {
            inst.Block.raycastTarget = true;
        }
        else
        {
            inst.Block.raycastTarget = false;
        }

        // Drops destroyed windows; i-- after RemoveAt keeps the index on the entry that moved
        // down.
        for (int i = 0; i < BeforeUI.Count; i++)
        {
            if (Misc.NullCheck(BeforeUI[i]))
            {
                BeforeUI.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Opens only if the stat window is not already active and the field is not sharing its ally
    /// window; Destoryed is reset before Init so UICheck does not treat it as gone.
    /// </summary>
    public static void CharstatOpen()
    {
        if (!inst.CharstatUI.activeInHierarchy && !(FieldSystem.instance != null && FieldSystem.instance.ShareAllyWindow))
        {
            SetActive(inst.CharstatUI.GetComponent<UI>());
            inst.CharstatUI.GetComponent<UI>().Destoryed = false;
            inst.CharstatUI.GetComponent<CharStatV3>().Init();
        }
    }

    /// <summary>
    /// The stat window is reused, not destroyed: it moves under EventUnder, is marked Destoryed and
    /// hidden, then UICheck picks the next front window.
    /// </summary>
    public static void CharstatClose()
    {
        
        inst.CharstatUI.transform.SetParent(inst.EventUnder.transform);
        inst.CharstatUI.GetComponent<UI>().Destoryed = true;
        inst.CharstatUI.SetActive(false);
        UICheck();
    }

    public void HopemodeLevelDownUI()
    {
        InstantiateActive(HopeModeLevelDownUI);
    }

    /// <summary>
    /// Clears destroyed entries and the current front from BeforeUI, then replaces a missing or
    /// Destoryed front: a queued window is activated, then the last BeforeUI entry, which wins if
    /// both exist. With neither, the first child of ActiveSlot, else of InvenUPUI, becomes front
    /// without reparenting. A live front goes through SetActive again to sit in its slot.
    /// </summary>
    public static void UICheck()
    {
        for (int i = 0; i < BeforeUI.Count; i++)
        {
            if (Misc.NullCheck(BeforeUI[i]) || BeforeUI[i] == NowActiveUI)
            {
                BeforeUI.RemoveAt(i);
                i--;
            }
        }

        if (Misc.NullCheck(NowActiveUI) || NowActiveUI.Destoryed)
        {
            NowActiveUI = null;

            if (WaitUi.Count != 0)
            {
                SetActive(WaitUi.Dequeue());
            }

            if (BeforeUI.Count != 0)
            {
                SetActive(BeforeUI[BeforeUI.Count - 1]);
            }
            else
            {
                if (Misc.NullCheck(NowActiveUI) && inst.ActiveSlot.transform.childCount >= 1)
                {
                    if (inst.ActiveSlot.transform.GetChild(0).GetComponent<UI>() != null)
                    {
                        NowActiveUI = inst.ActiveSlot.transform.GetChild(0).GetComponent<UI>();
                    }
                }
                else if (Misc.NullCheck(NowActiveUI) && inst.InvenUPUI.transform.childCount >= 1)
                {
                    if (inst.InvenUPUI.transform.GetChild(0).GetComponent<UI>() != null)
                    {
                        NowActiveUI = inst.InvenUPUI.transform.GetChild(0).GetComponent<UI>();
                    }
                }
  
            }        
        }
        else if(!NowActiveUI.Destoryed)
        {           
            SetActive(NowActiveUI);
        }

    }

    /// <summary>
    /// NowActiveUI must not be null. If Delete leaves it unchanged, the last earlier window is
    /// brought back and popped off BeforeUI; if Delete already changed the front, nothing more
    /// happens.
    /// </summary>
    public static void BackButton()
    {
        UI Before = NowActiveUI;      

        NowActiveUI.Delete();

        if (BeforeUI.Count != 0 && Before == NowActiveUI)
        {
            SetActive(BeforeUI[BeforeUI.Count - 1]);
            BeforeUI.RemoveAt(BeforeUI.Count - 1);
        }
    }

    /// <summary>
    /// Plays In on each square animator 0.01 s apart in real time, so Time.timeScale does not
    /// affect it, waits 0.5 s, then hides the squares and releases the player.
    /// </summary>
    public IEnumerator FadeSquare_In()
    {
        LoadingObejct.SetActive(false);
        foreach (var item in inst.FadeAni)
        {
            item.Play("In");
            yield return new WaitForSecondsRealtime(0.01f);
        }
        yield return new WaitForSecondsRealtime(0.5f);
        FadeSquareAniOb.SetActive(false);
        FadePlayerstop.enabled = false;
    }

    /// <summary>
    /// Mirror of FadeSquare_In: the player is held first, the squares play Out, and the loading
    /// object appears after the last one.
    /// </summary>
    public IEnumerator FadeSquare_Out()
    {
        FadePlayerstop.enabled = true;
        FadeSquareAniOb.SetActive(true);
        foreach (var item in inst.FadeAni)
        {
            item.Play("Out");
            yield return new WaitForSecondsRealtime(0.01f);
        }
        yield return new WaitForSecondsRealtime(0.5f);
        LoadingObejct.SetActive(true);
    }

    /// <summary>
    /// Waits 0.5 / Speed real seconds: Speed 2 waits 0.25 s, and Speed 0 makes the wait endless.
    /// The In fades release the player after the wait; the Out fades hold it before the clip
    /// starts.
    /// </summary>
    public IEnumerator FadeWhite_In(float Speed = 1f)
    {
        FadeColorAni.speed = Speed;
        FadeColorAni.Play("FadeColor_White_In");
        yield return new WaitForSecondsRealtime(0.5f / Speed);
        FadePlayerstop.enabled = false;
    }
    public IEnumerator FadeWhite_Out(float Speed = 1f)
    {
        FadePlayerstop.enabled = true;
        FadeColorAni.speed = Speed;
        FadeColorAni.Play("FadeColor_White_Out");
        yield return new WaitForSecondsRealtime(0.5f / Speed);
    }

    public IEnumerator FadeBlack_In(float Speed = 1f)
    {
        FadeColorAni.speed = Speed;
        FadeColorAni.Play("FadeColor_Black_In");
        yield return new WaitForSecondsRealtime(0.5f / Speed);
        FadePlayerstop.enabled = false;       
    }
    public IEnumerator FadeBlack_Out(float Speed = 1f)
    {
        FadePlayerstop.enabled = true;
        FadeColorAni.speed = Speed;
        FadeColorAni.Play("FadeColor_Black_Out");
        yield return new WaitForSecondsRealtime(0.5f / Speed);
    }
    /// <summary>
    /// Jumps to the end of the clip (normalized time 1 on layer 0) with no wait, setting the player
    /// hold to match.
    /// </summary>
    public void ForceFadeIn()
    {
        FadeColorAni.Play("FadeColor_Black_In", 0, 1f);
        FadePlayerstop.enabled = false;
    }
    public void ForceFadeOut()
    {
        FadeColorAni.Play("FadeColor_Black_Out", 0, 1f);
        FadePlayerstop.enabled = true;
    }

    /// <summary>
    /// A different front window is moved under UISlot and added to BeforeUI unless already listed,
    /// so each window appears there once; ui then becomes front.
    /// </summary>
    public static void NewUI(UI ui)
    {
        if (!Misc.NullCheck(NowActiveUI) && NowActiveUI != ui)
        {
            SetBefore(NowActiveUI);
            
            bool Check1 = false;
            foreach (var item in BeforeUI)
            {
                if(item == NowActiveUI)
                {
                    Check1 = true;
                }
            }

            if(!Check1)
            {
                BeforeUI.Add(NowActiveUI);
            }
            
        }

        SetActive(ui);
    }

    public static void SetBefore(UI ui)
    {
        ui.transform.SetParent(inst.UISlot.transform);
    }

    public static void SetActive(UI ui)
    {
        NowActiveUI = ui;
        NowActiveUI.gameObject.SetActive(true);

        if (ui.OnInven)
        {
            NowActiveUI.transform.SetParent(inst.InvenUPUI.transform);
        }
        else
        {
            NowActiveUI.transform.SetParent(inst.ActiveSlot.transform);
        }
    }

    /// <summary>
    /// The prefab must carry a UI component. If both it and the front are ActiveWait, the copy is
    /// queued and hidden until UICheck dequeues it; NonUICheck windows stay off the stack, and only
    /// OnInven ones move to InvenUPUI.
    /// </summary>
    public static GameObject InstantiateActive(GameObject go)
    {
        GameObject Temp = Instantiate(go, inst.ActiveSlot.transform);
        UI ui = Temp.GetComponent<UI>();

        if (ui.ActiveWait && !Misc.NullCheck(NowActiveUI) && NowActiveUI.ActiveWait)
        {
            WaitUi.Enqueue(ui);
            Temp.SetActive(false);
            return Temp;
        }

        if (!ui.NonUICheck)
        {
            NewUI(ui);
        }
        else if (ui.OnInven)
        {
            Temp.transform.SetParent(inst.InvenUPUI.transform);
        }
        return Temp;
    }

    public static void OpenOption()
    {
        SceneManager.LoadSceneAsync("MainOption",LoadSceneMode.Additive);
        MainOptionOut = true;
    }

    /// <summary>
    /// Collects earlier, event and queued windows into one list before calling SelfDestroy on each,
    /// then destroys the front window and deactivates the dialogue.
    /// </summary>
    public static void DestroyAllUI()
    {
        List<UI> UIs = new List<UI>();
        UIs.AddRange(BeforeUI);
        UIs.AddRange(EventUI);
        UIs.AddRange(WaitUi);

        foreach (var item in UIs)
        {
            item.SelfDestroy();
        }

        if (NowActiveUI != null)
        {
            NowActiveUI.SelfDestroy();
        }

        inst.TextDialogue.Deactivate();
    }
}
