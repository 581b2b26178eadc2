/*
 * Drives the conversation window: it listens to static events raised by Dialogue, lays out the
 * speaker name, face and standing portraits for each node, and types the node text one character
 * at a time while running inline bracket commands. Init must run first to attach the handlers; a
 * conversation start calls Activate, each new node calls DialogueNodeSet, which launches
 * StartDialogue, and StartDialogue starts Printing and builds the choice buttons. When typing
 * ends, Wait shows either the next arrow or the choices, and Update turns Space/E and up/down keys
 * into NextClick or option calls. The flags NowPrinting, TextStart, KeyDelayB, UseChoice and
 * ChoiceStart gate input between these steps.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System;
using DarkTonic.MasterAudio;
using UnityEngine.UI.Extensions;
using TMPro;
using Michsky.UI.Heat;

public class DialogueUI : MonoBehaviour
{
    public GameObject ChoiceObject;
    public Transform ChoiceLIst;
    /// <summary>
    /// Same object as MainText, read as TMP_Text; Wait reads its layout info to place the next
    /// arrow.
    /// </summary>
    private TMP_Text m_TextComponent;
    public TextMeshProUGUI MainText;
    /// <summary>
    /// Text component that Printing appends to; StartDialogue points it at MainText.
    /// </summary>
    private TextMeshProUGUI NowUseText;
    /// <summary>
    /// Position in MaxText of the next character to copy; -1 marks that an [end] command stopped
    /// printing.
    /// </summary>
    public int TextIndex;
    /// <summary>
    /// Full node text without the name line; Printing deletes bracket commands from it as it goes,
    /// so typing is done once the shown text equals it.
    /// </summary>
    public string MaxText;

    public bool IsBattle;
    public bool UseChoice;
    public bool NowPrinting;
    bool IsPause;
    public bool FastText;
    public bool ChoiceStart;
    public bool TextStart;
    public bool FieldState;
    /// <summary>
    /// When set, NextClick will not fast-forward the typing; Activate clears it.
    /// </summary>
    public bool NoSkip;

    public GameObject NextIcon;
    /// <summary>
    /// Offset added to the last character's bottom-right corner when placing the next arrow.
    /// </summary>
    private Vector3 NextIconPosSet = new Vector3(15f, 15f);

    public GameObject FaceObject;
    public Image Face;
    [HideInInspector] public Image NowUseStanding;
    public Image Standing1;
    public Image Standing2;
    public Image BG;
    public Sprite Alpha;
    public Animator StandingAni;
    /// <summary>
    /// Picks which of the two standing images holds the current portrait: false means Standing1,
    /// true means Standing2.
    /// </summary>
    bool StandingNum;
    public TextMeshProUGUI Name;
    public GameObject NameBack;

    public Animator DialogueAni;

    public EventSounds EveSound;
    public Image BackgroundImage;
    public Animator FlashEffect;

    private List<ConversationOption> _currentNodeOptions = new List<ConversationOption>();
    private Dialogue _currentDialogue;

    public Animator ChoiceAni;

    /// <summary>
    /// Rebuilt on every access from the choice list's children, numbering each button by its child
    /// order; null when the node has no choices, so callers check UseChoice first.
    /// </summary>
    public List<ChoiceButton> OptionButtons
    {
        get
        {
            if (UseChoice)
            {
                List<ChoiceButton> buttons = ChoiceLIst.GetComponentsInChildren<ChoiceButton>().ToList();
                for(int i =0; i<buttons.Count;i++)
                {
                    buttons[i].MyNum = i;
                }
                return (buttons);
            }
            else
                return (null);
        }
    }

    public int OptionSelect;
    /// <summary>
    /// Input lock: while true, key presses and NextClick are ignored; set on each advance and
    /// cleared by KeyDelay, OptionSelectKeyEnable or the end of StartDialogue.
    /// </summary>
    public bool KeyDelayB;
    /// <summary>
    /// When true, every typed character uses DelayTimeChange instead of the default delay; set by a
    /// [long...] command and cleared on advance, skip or a new conversation.
    /// </summary>
    public bool DelayTimeUse;
    public float DelayTimeChange;
    public Shake StandingShake;
    public Shake WindowShake;
    public string TextBoxSound;
    void Start()
    {
    }

    /// <summary>
    /// Must be called before any conversation starts, since Start is empty and the event handlers
    /// are attached only here.
    /// </summary>
    public void Init()
    {
        m_TextComponent = MainText.GetComponent<TMP_Text>();

        Dialogue.ConversationStartedStatic += Activate;
        Dialogue.ConversationOverStatic += Deactivate;
        Dialogue.NextConversationNodeStatic += DialogueNodeSet;
    }

    /// <summary>
    /// Detaches from the static Dialogue events so they no longer call into this destroyed
    /// component.
    /// </summary>
    void OnDestroy()
    {
        Dialogue.ConversationStartedStatic -= Activate;
        Dialogue.ConversationOverStatic -= Deactivate;
        Dialogue.NextConversationNodeStatic -= DialogueNodeSet;

    }

    /// <summary>
    /// Debounce: releases the input lock 0.15 s of real time later, unaffected by the time scale.
    /// </summary>
    public IEnumerator KeyDelay()
    {
        yield return new WaitForSecondsRealtime(0.15f);
        KeyDelayB = false;
    }


    // Update is called once per frame
    void Update()
    {
        // Pushed to the portrait animator every frame, so a change to FieldState shows on the next
        // frame.
        StandingAni.SetBool("FieldState", FieldState);


        // Keys are read only while a dialogue is open, the node has finished its opening, the
        // window is not paused and its animator is shown.
        if (UIManager.GetIsdialogue == true && TextStart == true && IsPause == false)
        {
            if (DialogueAni.GetBool("On") == true)
            {
                if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.E))
                {
                    if (KeyDelayB == false)
                    {
                        // While choices are shown NextClick does nothing, because printing has
                        // ended and UseChoice is true, so the highlighted option is confirmed
                        // instead.
                        NextClick();
                        if (UseChoice == true && ChoiceStart == true)
                        {
                            OptionButtons[OptionSelect].CallOption();                           
                        }
                    }
                    
                }

                if (UseChoice == true && ChoiceStart == true)
                {                   
                    if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
                    {
                        // Wraps around: with three buttons, pressing up at 0 gives -1, which
                        // becomes 2.
                        OptionSelect--;
                        if (OptionSelect < 0)
                        {
                            OptionSelect = OptionButtons.Count-1;
                        }
                        OptionKeySelect(OptionSelect);
                        MasterAudio.PlaySound("SE_ClickButton");
                    }
                    if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
                        {
                        // Moving down past the last button wraps back to 0.
                        OptionSelect++;
                        if (OptionSelect >= OptionButtons.Count)
                        {
                            OptionSelect = 0;
                        }
                        OptionKeySelect(OptionSelect);
                            MasterAudio.PlaySound("SE_ClickButton");

                        }
                }
            }
        }
    }

    /// <summary>
    /// Coroutine that types MaxText into NowUseText. Each step first consumes any run of tags at
    /// TextIndex, then waits the per-character delay in game time and copies one character; it
    /// stops when both strings match, when TextIndex passes the end, or after an [end] command.
    /// </summary>
    IEnumerator Printing()
    {
        // Default per-character delay in seconds.
        float delay = 0.018f;
        var wait = new WaitForFixedUpdate();

        float Next = Time.time;
        float Delaytime = delay;
        while (MaxText != NowUseText.text)
        {
            if (TextIndex == -1)
            {
                break;
            }
            NowPrinting = true;
            if (Time.time >= Next)
            {                
                bool tdelay = false;
                // Consumes back-to-back tags at the cursor with no delay; breaker stays true only
                // when no tag starts at TextIndex, which ends the loop.
                while (true)
                {
                    bool breaker = true;
                    // Rich-text tags such as <b> are copied whole into the shown text, so
                    // TextMeshPro never renders half a tag, and the cursor jumps past them.
                    if(MaxText.IndexOf('<',TextIndex) == TextIndex)
                    {
                        if (MaxText.IndexOf('>', TextIndex) != -1)
                        {
                            string[] SPAR = new string[2] { "<", ">" };
                            string str = MaxText;

                            if(TextIndex != 0)
                            {
                                // Drops the already-shown prefix so the split below starts at the
                                // tag; splitting with a count of 3 then yields an empty piece, the
                                // tag body and the rest.
                                str = MaxText.Replace(MaxText.Remove(TextIndex), string.Empty);
                            }

                            string[] sParse = str.Split(SPAR, 3, StringSplitOptions.None);

                            NowUseText.text = NowUseText.text.Insert(TextIndex, "<" + sParse[1] + ">");
                            
                            // Skips the tag plus its two angle brackets; for <b> that is 1 + 2 = 3
                            // characters.
                            TextIndex += sParse[1].Length + 2;
                            breaker = false;
                        }                        
                    }
                    // Bracket commands are run and then deleted from MaxText, so they never appear
                    // on screen and do not advance TextIndex.
                    if (MaxText.IndexOf('[', TextIndex) == TextIndex)
                    {
                        if (MaxText.IndexOf(']', TextIndex) != -1)
                        {
                            string[] SPAR = new string[2] { "[", "]" };
                            string str = MaxText;

                            if (TextIndex != 0)
                            {
                                str = MaxText.Replace(MaxText.Remove(TextIndex), string.Empty);
                            }

                            string[] sParse = str.Split(SPAR, 4, StringSplitOptions.None);
                            string datastr = sParse[1];

                            // [tX] sets the delay for this one character to X seconds; for [t0.05]
                            // the split on 't' and ']' gives "" and "0.05". tdelay keeps this
                            // value from being overwritten below.
                            if (datastr[0] == 't')
                            {
                                char[] chars = { 't', ']' };
                                string[] vs = datastr.Split(chars, 3);
                                Delaytime = float.Parse(vs[1], System.Globalization.CultureInfo.InvariantCulture);

                                tdelay = true;
                            }

                            // [&name] plays the named sound.
                            if (datastr[0] == '&')
                            {
                                char[] chars = { '&', ']' };
                                string[] vs = datastr.Split(chars, 3);
                                MasterAudio.PlaySound(vs[1]);
                            }

                            // [#name] sends the named message to the Dialogue object, passing this
                            // window as the argument.
                            if (datastr[0] == '#')
                            {
                                char[] chars = { '#', ']' };
                                string[] vs = datastr.Split(chars, 3);
                                _currentDialogue.SendMessage(vs[1], this);
                            }


                            if (datastr == "sh")
                            {
                                StandingShake.ShakeEndbled(20f, 0f, 17);
                                WindowShake.ShakeEndbled(8f,8f, 17);
                            }

                            if (datastr == "fl")
                            {
                                FlashEffect.Rebind();
                                FlashEffect.Play("DIalogueFlash");
                            }

                            // [longX] switches every later character to an X-second delay until
                            // DelayTimeUse is cleared; [long0.04] parses to 0.04.
                            if (datastr.Contains("long"))
                            {
                                string[] SPAR3 = new string[2] { "long", "]" };
                                string[] sParse3 = datastr.Split(SPAR3, 3, StringSplitOptions.None);
                                DelayTimeUse = true;
                                
                                DelayTimeChange = float.Parse(sParse3[1], System.Globalization.CultureInfo.InvariantCulture);

                            }
                            

                            // [end] stops printing before the command is removed; TextIndex -1
                            // later makes the coroutine advance the conversation on its own.
                            if (datastr == "end")
                            {
                                TextIndex = -1;
                                break;
                            }

                            // [g] inserts a grey colour tag right after the command, so the next
                            // pass of this loop copies it as a rich-text tag and the following
                            // text turns grey.
                            if (datastr == "g")
                            {
                                int num = MaxText.IndexOf(']', TextIndex);
                                MaxText = MaxText.Insert(num + 1,"<color=#8C8C8C>");
                            }

                            int num1 = MaxText.IndexOf(']', TextIndex);
                            // Deletes the whole command including its brackets; for [sh] at index
                            // 4 with ']' at 7, 4 characters are removed.
                            MaxText = MaxText.Remove(TextIndex, num1 - TextIndex + 1);
                            breaker = false;
                        }
                    }

                    if (breaker == true)
                        break;
                }

                if (tdelay == true)
                {
                    
                }
                else
                {

                    if (DelayTimeUse == true)
                    {
                        Delaytime = DelayTimeChange;
                    }
                    else
                    {
                        Delaytime = delay;
                    }
                }

                // Language option 1 types faster: the default 0.018 s becomes 0.01 s per
                // character.
                if (SaveManager.NowData.GameOptions.Language == 1)
                {
                    Next += Delaytime / 1.8f;
                }
                else
                {
                    Next += Delaytime;
                }

                // When the next character is a line break, two more delays are added; at 0.018 s
                // that is 0.036 s extra.
                if (TextIndex >= 1)
                {
                    if (MaxText.Length > TextIndex)
                    {
                        if (MaxText[TextIndex] == '\n')
                        {
                            Next += Delaytime * 2;
                        }
                    }
                    
                }
                



                // Skip: with Next at 0 the wait below never yields, and later steps only add to 0,
                // so they stay behind Time.time and the rest of the node prints within one frame.
                if (FastText == true)
                {
                    Next = 0;
                }
                while (true)
                {
                    if (Time.time >= Next)
                    {
                        break;
                    }
                    yield return wait;
                }
                // Ends when commands removed at the end leave no character to copy.
                if (MaxText.Length < TextIndex + 1)
                {
                    Delaytime = delay;
                    break;
                }
                
                if (TextIndex == -1)
                {
                    Delaytime = delay;
                    break;
                }

                NowUseText.text = NowUseText.text.Insert(TextIndex, MaxText[TextIndex].ToString());
                TextIndex++;
                // Only whether TextBoxSound is set matters; the sound name played is fixed.
                if (!string.IsNullOrEmpty(TextBoxSound))
                {
                    MasterAudio.PlaySound("UnknownText");
                }


            }
            else
            {
                yield return wait;
            }
        }
        Delaytime = 0.017f;
        // Holds until UIManager's EventUI list is empty, checking every 0.1 s of real time.
        while (UIManager.EventUI.Count != 0)
        {
            yield return new WaitForSecondsRealtime(0.1f);
        }
        // After [end], the first option is taken automatically without waiting for input.
        if (TextIndex == -1)
        {
            _currentDialogue.CallOption(_currentNodeOptions[0]);
        }
        else
        {
            yield return new WaitForSecondsRealtime(0.03f);
            Wait();
        }
        
    }

    /// <summary>
    /// Called once typing ends. Without choices it places the next arrow just past the last shown
    /// character; with choices it opens the choice panel, reveals the buttons StartDialogue hid and
    /// enables key selection after a short delay.
    /// </summary>
    public void Wait()
    {
        NowPrinting = false;

        if (UseChoice == false)
        {
            // Uses TextMeshPro's layout info for the typed text; the last character's corner sets
            // where the arrow goes.
            var lastCharacterBottomRight = m_TextComponent.textInfo.characterInfo[m_TextComponent.textInfo.characterCount - 1].bottomRight;

            NextIcon.transform.localPosition = lastCharacterBottomRight + NextIconPosSet;
            NextIcon.SetActive(true);
        }
        else
        {
            ChoiceAni.Play("Choice butten_open");
            foreach (Transform child in ChoiceLIst)
            {
                child.gameObject.SetActive(true);
            }
            StartCoroutine(OptionSelectKeyEnable());
        }

    }

    /// <summary>
    /// Waits 0.2 s of real time before keys can move or confirm choices, then highlights the first
    /// option and releases the input lock.
    /// </summary>
    public IEnumerator OptionSelectKeyEnable()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        ChoiceStart = true;
        OptionSelect = 0;
        OptionKeySelect(0);
        KeyDelayB = false;
    }

    /// <summary>
    /// Handler for a conversation start: takes Dialogue.Instance as the current conversation and
    /// resets printing, pause, portrait and option state before any node is shown.
    /// </summary>
    void Activate()
    {
        
        gameObject.SetActive(true);

        _currentDialogue = Dialogue.Instance;

        MainText.text = string.Empty;
        TextIndex = 0;
        IsPause = false;
        
        // Clears choice buttons left over from a previous conversation.
        ChildClear.Clear(ChoiceLIst.transform);

        NowPrinting = false;
        foreach (Transform child in this.gameObject.transform)
        {
            child.gameObject.SetActive(true);
        }
        NextIcon.SetActive(false);
        NameBack.SetActive(false);
        UIManager.GetIsdialogue = true;
        NowUseStanding = Standing1;
        StandingNum = false;
        DelayTimeUse = false;
        FieldState = false;
        NoSkip = false;
    }

    public void Deactivate()
    {
        // Coroutines cannot be started on an inactive object, so closing is skipped when the
        // window is already hidden.
        if (this.gameObject.activeInHierarchy == true)
            StartCoroutine(_Deactive());
    }

    /// <summary>
    /// Drops the dialogue flags at once so input stops, then waits 0.25 s of real time for the
    /// close animation before hiding the children, blanking portraits and background, and
    /// forgetting the conversation.
    /// </summary>
    public IEnumerator _Deactive()
    {
        

        DialogueAni.SetBool("On", false);
        UIManager.GetIsdialogue = false;

        ChoiceStart = false;
        TextStart = false;

        yield return new WaitForSecondsRealtime(0.25f);
        foreach (Transform child in this.gameObject.transform)
        {
            child.gameObject.SetActive(false);
        }
        Standing1.sprite = Alpha;
        Standing2.sprite = Alpha;
        _currentDialogue = null;
        BG.sprite = Alpha;

    }

    /// <summary>
    /// Space/E ends here. Once typing is done and there are no choices, it takes the first option,
    /// locks input until the next node is ready and plays the advance sound; while typing, it skips
    /// ahead unless NoSkip is set or the text holds an [end] command, and KeyDelay lifts the lock
    /// 0.15 s later.
    /// </summary>
    public void NextClick()
    {
        if (KeyDelayB == false)
        {
            if (NowPrinting == false && UseChoice == false)
            {
                KeyDelayB = true;
                TextStart = false;
                DelayTimeUse = false;
                _currentDialogue.CallOption(_currentNodeOptions[0]);
                EveSound.ReceiveEvent("CodePlay",Vector3.zero);
                NextIcon.GetComponent<Animator>().Play("DialogueDiamond_Off");
            }
            if (NowPrinting == true)
            {
                if (NoSkip == false)
                { 
                    if (MaxText.IndexOf("[end]") == -1)
                    {
                        FastText = true;
                        KeyDelayB = true;
                        DelayTimeUse = false;
                        StartCoroutine(KeyDelay());
                    }
                }
            }
        }
        
    }



    /// <summary>
    /// StopAllCoroutines also stops Printing, so the node is left half-typed; Play later starts the
    /// same node again from its first character.
    /// </summary>
    public void Pause()
    {
        StopAllCoroutines();
        TextStart = false;
        IsPause = true;
        StartCoroutine(_Pause());
    }

    /// <summary>
    /// Hides only the dialogue window; unlike Pause it leaves portraits and children visible.
    /// </summary>
    public void PauseOnStnading()
    {
        StopAllCoroutines();
        TextStart = false;
        IsPause = true;
        StartCoroutine(_PauseOnStanding());
    }

    public IEnumerator _PauseOnStanding()
    {
        DialogueAni.SetBool("On", false);
        yield return new WaitForSecondsRealtime(0.25f);
    }

    public IEnumerator _Pause()
    {
        

        DialogueAni.SetBool("On", false);

        yield return new WaitForSecondsRealtime(0.25f);

        Standing1.sprite = Alpha;
        Standing2.sprite = Alpha;

        foreach (Transform child in this.gameObject.transform)
        {
            child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Resumes after a pause. The input lock is set here and lifted at the end of StartDialogue;
    /// with no conversation running, nothing else happens.
    /// </summary>
    public void Play()
    {
        IsPause = false;
        KeyDelayB = true;
        StandingNum = false;
        if (_currentDialogue == null)
        {
            return;
        }


        foreach (Transform child in this.gameObject.transform)
        {
            child.gameObject.SetActive(true);
        }
        DialogueNodeSet();
    }

    /// <summary>
    /// Prepares one node and starts it typing. A speaker change, a new face or a vanished name box
    /// closes the window first, and a 0.1 s wait covers this and any portrait change. Then name,
    /// face and window are shown, Printing starts, choice buttons are built, and input opens after
    /// 0.15 s more.
    /// </summary>
    IEnumerator StartDialogue()
    {

       

        MaxText = _currentDialogue.GetNodeText();
        MainText.text = string.Empty;
        TextIndex = 0;
        NowPrinting = true;
        UseChoice = false;
        KeyDelayB = true;
        FastText = false;
        TextStart = false;

        bool reset = false;
        bool nameback = false;
        string Tempname = string.Empty;

        string Nameindex = _currentDialogue.GetName();

        // A node text starting with * holds its speaker name on its first line; for "*Guard\nHalt"
        // the split gives "", "Guard", "Halt", the name becomes Guard and MaxText keeps only
        // "Halt".
        if (MaxText.IndexOf('*', 0) == 0)
        {
            string[] SPAR = new string[2] { "*", "\n" };
            string str = MaxText;

            if (TextIndex != 0)
            {
                str = MaxText.Replace(MaxText.Remove(TextIndex), string.Empty);
            }

            string[] sParse = str.Split(SPAR, 4, StringSplitOptions.None);

            string name = sParse[1];
            if (Name.text != name)
            {
                reset = true;
            }
            
            Tempname = name;
            int num = MaxText.IndexOf("\n", TextIndex);
            MaxText = MaxText.Remove(TextIndex, num - TextIndex + 1);
            nameback = true;
            
        }
        else if (Nameindex != null)
        {
            // Otherwise the name comes from the Dialogue object, and a change from the shown name
            // also closes the window first.
            if (Name.text != Nameindex)
            {
                reset = true;
            }

            Tempname = Nameindex;
            nameback = true;
        }
        else
        {
            if (NameBack.activeInHierarchy == true)
            {
                reset = true;
            }
            
            nameback = false;
            NameBack.SetActive(false);
        }

        bool WaitFlag = false;


        // A different face sprite also counts as a speaker change.
        if (Face.sprite != _currentDialogue.GetNodeFaceSprite() && _currentDialogue.GetNodeFaceSprite() != null)
        {
            reset = true;
        }

        // The portrait animator opens when the node has a standing sprite and closes when it has
        // neither a standing nor a face sprite; with only a face sprite its state is kept.
        if (_currentDialogue.GetNodeStandingSprite() != null)
        {
            WaitFlag = true;
            StandingAni.SetBool("On", true);
        }
        else
        {
            if (_currentDialogue.GetNodeFaceSprite() == null)
            {
                WaitFlag = true;
                StandingAni.SetBool("On", false);
            }
        }

        if (StandingAni.GetBool("On") == true)
        {
            if (_currentDialogue.GetNodeStandingSprite() != null)
            {
                // A new portrait goes into the image not in use, and the Standing flag tells the
                // animator which one to show, so the two images alternate from one portrait change
                // to the next.
                if (_currentDialogue.GetNodeStandingSprite() != NowUseStanding.sprite)
                {
                    WaitFlag = true;
                    StandingNum = !StandingNum;
                    StandingAni.SetBool("Standing",StandingNum);

                    if (StandingNum == true)
                    {
                        NowUseStanding = Standing2;
                    }
                    else
                    {
                        NowUseStanding = Standing1;
                    }

                    NowUseStanding.sprite = _currentDialogue.GetNodeStandingSprite();
                    // Sizes the image to the sprite's own pixel size.
                    NowUseStanding.SetNativeSize();
                }
            }
        }
        

        if (reset == true)
        {
            if (DialogueAni.GetBool("On") == true)
            {
                DialogueAni.SetBool("On", false);
                WaitFlag = true;
            }
        }

        
        if(WaitFlag == true)
        { 
        yield return new WaitForSecondsRealtime(0.1f);
        }
        

        if (nameback == true)
        {
            Name.text = Tempname;
            NameBack.SetActive(true);
        }
        else
        {
            NameBack.SetActive(false);
        }

        FaceObject.gameObject.SetActive(false);
        MainText.gameObject.SetActive(true);
        NowUseText = MainText;


        if (_currentDialogue.GetNodeFaceSprite() != null)
        {
            Face.sprite = _currentDialogue.GetNodeFaceSprite();
            FaceObject.gameObject.SetActive(true);
        }

        DialogueAni.SetBool("On", true);
        NextIcon.SetActive(false);

        _currentDialogue.PlayNodesAudio();
        StartCoroutine(Printing());
        ExtensionMethods.DestroyChildren(ChoiceLIst);

        _currentNodeOptions = _currentDialogue.GetNodeOptions();
        // When the first option reads Continue or is empty, the node has no choices and NextClick
        // takes that option.
        if (_currentNodeOptions[0].optionText == "Continue" || _currentNodeOptions[0].optionText == string.Empty)
        {
            UseChoice = false;
        }
        else
        {
            // Short pause before building the buttons; Printing is already running meanwhile.
            yield return new WaitForSecondsRealtime(0.05f);

            foreach (ConversationOption i in _currentNodeOptions)
            {
                // Hidden options get no button, so the numbers from OptionButtons count only shown
                // options.
                if (i.Hidden == false)
                {
                    GameObject obj = Instantiate(ChoiceObject);
                    obj.transform.SetParent(ChoiceLIst);

                    Misc.UIInit(obj);
                    ChoiceButton cbutton = obj.GetComponentInChildren<ChoiceButton>();
                    cbutton.text.text = Misc.SS(i.optionText);
                    cbutton.currentDialogue = _currentDialogue;
                    cbutton.option = i;


                    if (i.isDisabled == true)
                    {
                        cbutton.Disable();
                    }
                }
                
            }
            // Buttons stay hidden until Wait reveals them after typing; UseChoice becomes true
            // only if at least one button was made.
            foreach (Transform child in ChoiceLIst)
            {
                child.gameObject.SetActive(false);
                UseChoice = true;
            }
            ChoiceLIst.gameObject.SetActive(true);
        }

        // With neither a face nor a standing sprite, both portrait images are blanked.
        if(_currentDialogue.GetNodeFaceSprite() == null && _currentDialogue.GetNodeStandingSprite() == null)
        {
            Standing1.sprite = Alpha;
            Standing2.sprite = Alpha;
        }
        // Input stays locked for 0.15 s more, so a key pressed during the opening is ignored.
        yield return new WaitForSecondsRealtime(0.15f);
        TextStart = true;
        KeyDelayB = false;
        yield return null;
    }

    /// <summary>
    /// Moves the highlight: every other button gets Exit and the chosen one Enter. Each
    /// OptionButtons access rebuilds the list from the hierarchy.
    /// </summary>
    public void OptionKeySelect(int Num)
    {
        if (UseChoice == true)
        {
            for (int i = 0; i < OptionButtons.Count; i++)
            {
                if (i != Num)
                {
                    OptionButtons[i].Exit();
                }
            }
            OptionButtons[Num].Enter();
        }
    }

    /// <summary>
    /// Handler for a new node. While paused it does nothing, and Play calls it again on resume.
    /// Otherwise StartDialogue runs through BattleSystem in the Battle scene, else through
    /// FieldSystem, else as a coroutine on UIManager.inst.
    /// </summary>
    void DialogueNodeSet()
    {
        if (IsPause == false)
        {
            if (SceneManager.GetActiveScene().name == "Battle" && BattleSystem.instance != null)
            {
                BattleSystem.DelayInput(StartDialogue());
            }
            else
            {
                if (FieldSystem.instance != null)
                {
                    FieldSystem.DelayInput(StartDialogue());
                }
                else if (UIManager.inst != null)
                {
                    UIManager.inst.StartCoroutine(StartDialogue());
                }
            }
        }
    }
}
