/*
 * Drives the field character each frame. Update turns mouse steering or WASD/arrow keys into
 * Movevec, and handles run, facing, Spine animation, jumps, hotkeys and the touched event object.
 * FixedUpdate applies Movevec as a force on the Rigidbody2D and simulates the jump on a child
 * transform. Interaction state comes from the trigger callbacks: OnTriggerStay2D stores the
 * collider in Coll and sets the static ObjectSelected, Update reads them to fire the object's
 * event, and OnTriggerExit2D and Stop clear them. DonUpdate or disabling the component halts input
 * handling, and Stop resets motion and animation for callers that freeze the player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using Spine.Unity;
using Spine;
using EPOOutline;
using GameDataEditor;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares it; set once OnTriggerStay2D selects an EventObject and
    /// cleared by InteractExit and Stop, and Update fires interactions only while it is true.
    /// </summary>
    public static bool ObjectSelected;
    /// <summary>
    /// While true, shift and fast mode cannot start a run, mouse distance adds no run speed, jumps
    /// are refused and RunToggle is reset each frame.
    /// </summary>
    public bool StopRun;

    public DLight Light;
    /// <summary>
    /// Rebuilt from zero at the start of each Update and consumed by AddForce in FixedUpdate.
    /// </summary>
    public Vector2 Movevec = Vector2.zero;
    public SkeletonAnimation Spinedata;
    public BubbleEmoji Emoji;
    public bool Delay;
    public bool DonUpdate;
    /// <summary>
    /// Passed with the base speed and the Spine time scale through Misc.PerToNum before any run
    /// bonus is added.
    /// </summary>
    public int SpeedPer = 125;
    public Collider2D Coll;
    public Transform TargetLighttr;
    public Animator CAni;
    public Animator TargetLight;
    public Sprite Interactsprite;
    public Sprite Key;
    public Rigidbody2D rigiedbody;
    public ObjectSort Sortsc;
    public bool RunToggle;
    /// <summary>
    /// Added after the SpeedPer scaling, so the run bonus itself is not scaled.
    /// </summary>
    private int RunSpeed = 80;
    public int Speed
    {
        // Base field speed is 240, raised to 290 while a Scroll_Quick_Buff is among the saved
        // field buffs; Update reads it once per frame.
        get
        {
            int s = 240;
            if (PlayData.TSavedata.FieldBuffs.Find(a => a is Scrolls.Scroll_Quick_Buff) != null)
            {
                s += 50;
            }
            return s;
        }
    }

    public int HorrorBattleCount;

    /// <summary>
    /// Write-only facing: flips the Spine object by negating its local x scale, which also sets its
    /// other scale axes to 1.
    /// </summary>
    public bool Right
    {
        set
        {
            if (value)
            {
                Spinedata.transform.localScale = new Vector3(1, 1, 1);
            }
            else
            {
                Spinedata.transform.localScale = new Vector3(-1, 1, 1);
            }
        }
    }

    public bool MouseMove;
    /// <summary>
    /// Child transform moved by the jump in FixedUpdate; a local y of 0 is the ground.
    /// </summary>
    public Transform LucyCharMiantr;
    /// <summary>
    /// Vertical step per physics tick: positive while rising, zero on the ground.
    /// </summary>
    public float JumpSpeed;
    public int JumpLeft;
    /// <summary>
    /// Number of jumps granted at the last refill, used to recognise the last jump of a chain of at
    /// least four.
    /// </summary>
    public int AchieveforJump;
    /// <summary>
    /// When true, Space plays the Animator jump instead of the physics jump and uses no JumpLeft.
    /// </summary>
    public bool JumpVer;
    Vector2 jumpvector = new Vector2(0, 300);
    [HideInInspector] public GameObject collObject;

    private void Start()
    {
        // Overrides the field initializers of Jump and grav, so these are the values used at run
        // time.
        Jump = 0.043f;
        grav = 0.0033f;
        // A missing skin and the saved name Skin_1 both map to the lowercase skin_1; any other
        // name is used as saved.
        if (string.IsNullOrEmpty(SaveManager.NowData.LucySkin) || SaveManager.NowData.LucySkin == "Skin_1")
        {
            Spinedata.initialSkinName = "skin_1";
        }
        else
        {
            Spinedata.initialSkinName = SaveManager.NowData.LucySkin;
        }
        // Rebuilds the skeleton so the chosen initial skin takes effect.
        Spinedata.Initialize(true);
    }

    private void Update()
    {
        if (!DonUpdate)
        {
            int speed = Speed;
            Movevec = Vector2.zero;
            MouseMove = false;
            // Shift and fast mode only ever set RunToggle; it is cleared further down once the
            // player stops moving.
            if (Input.GetKey(KeyCode.LeftShift) && !StopRun)
            {
                RunToggle = true;
            }
            if (SaveManager.NowData.GameOptions.FastMode && !StopRun)
            {
                RunToggle = true;
            }
            speed = (int)Misc.PerToNum(speed, SpeedPer);
            Spinedata.timeScale = Misc.PerToNum(1f, SpeedPer);
            // Mouse steering applies only while the pointer is off UI and no drag carries item
            // data, so dragging an item does not move the player.
            if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
            {
                bool skip = false;
                if (ItemObject.itemBeingDragged == null)
                {
                    skip = true;
                }
                if (ItemObject.itemBeingDragged != null && ItemObject.itemBeingDragged.DragItemData == null)
                {
                    skip = true;
                }
                if (skip)
                {
                    MouseMove = true;
                    Vector2 vec2 = (Vector2)Input.mousePosition - (Vector2)FieldSystem.instance.MainCamera.WorldToScreenPoint(transform.position);
                    float Distance = Vector2.Distance(Input.mousePosition, FieldSystem.instance.MainCamera.WorldToScreenPoint(transform.position));
                    // Both radii, 25 and 200, go through the Misc helpers with the screen width
                    // relative to 1920; inside the smaller one the player stands still, beyond the
                    // larger one it runs.
                    if (Distance >= Misc.PerToNum(25f, Misc.NumToPer(1920, Screen.currentResolution.width))
                        && vec2.magnitude > 1f)
                    {
                        if (Distance >= Misc.PerToNum(200, Misc.NumToPer(1920, Screen.currentResolution.width)))
                        {
                            // RunToggle was just set, so the run bonus here depends only on
                            // StopRun.
                            RunToggle = true;
                            if (RunToggle && !StopRun)
                            {
                                speed += RunSpeed;
                                Spinedata.timeScale = 1.3f;
                            }
                            else
                            {
                                Spinedata.timeScale = 1f;
                            }
                        }
                        // The magnitude is always the current speed, and FixedUpdate skips its
                        // vertical damping for mouse movement.
                        Movevec = vec2.normalized * speed;
                    }
                }
            }
            if (!MouseMove)
            {
                // Keyboard path: RunToggle carried over from shift, fast mode or an earlier mouse
                // run adds RunSpeed.
                if (RunToggle)
                {
                    speed += RunSpeed;
                    Spinedata.timeScale = 1.3f;
                }
                else
                {
                    Spinedata.timeScale = 1f;
                }
                // Directions add up, so opposite keys cancel; with speed 240, S plus D gives (240,
                // -240) before FixedUpdate damps y.
                if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
                {
                    Movevec += Vector2.down * speed;
                }
                if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
                {
                    Movevec += Vector2.up * speed;
                }
                if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                {
                    Movevec += Vector2.right * speed;
                }
                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    Movevec += Vector2.left * speed;
                }
            }
            // With no horizontal input the last facing is kept.
            if (Movevec.x != 0)
            {
                if (Movevec.x > 0)
                {
                    Right = true;
                }
                else if (Movevec.x < 0)
                {
                    Right = false;
                }
            }

            // Running lasts only while moving; a zero vector or StopRun clears it for the next
            // frame.
            if (Movevec == Vector2.zero || StopRun)
            {
                RunToggle = false;
            }
            if (Input.GetKeyDown(KeyCode.M))
            {
                FieldSystem.instance.MiniMap.MapMode = !FieldSystem.instance.MiniMap.MapMode;
            }
            if (Input.GetKey(KeyCode.Q))
            {
                if (StageSystem.instance != null)
                {
                    StageSystem.instance.LightEnable();
                }
            }

            if (BattleSystem.instance == null)
            {
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    UIManager.CharstatOpen();
                }
            }
            // Left button held plus a right-click jumps. Both jump paths unlock achievement 0 when
            // Steam is initialized, and achievement 1 when at least four jumps were granted and
            // this is the last one; they then play the sound, use one jump and restart JumpSpeed
            // from Jump.
            if (Input.GetMouseButton(0) && Input.GetMouseButtonDown(1) && !StopRun && !EventSystem.current.IsPointerOverGameObject())
            {
                if (JumpLeft >= 1)
                {
                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[0]);
                        if (AchieveforJump >= 4 && JumpLeft == 1)
                        {
                            SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[1]);
                        }
                    }
                    MasterAudio.PlaySound("Jump");
                    JumpLeft--;
                    JumpSpeed = Jump;
                }
            }
            if (Input.GetKeyDown(KeyCode.Space) && !StopRun)
            {

                // The Animator handles this jump; JumpEnd or Stop clears its flag.
                if (JumpVer)
                {
                    CAni.SetBool("Jump", true);
                }
                else
                {
                    if (JumpLeft >= 1)
                    {
                        if (SteamManager.Initialized)
                        {
                            SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[0]);
                            if (AchieveforJump >= 4 && JumpLeft == 1)
                            {
                                SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[1]);
                            }
                        }
                        MasterAudio.PlaySound("Jump");
                        JumpLeft--;
                        JumpSpeed = Jump;
                    }
                }
            }
            // Delay leaves the current animation name untouched.
            if (!Delay)
            {
                if (Movevec.x != 0 || Movevec.y != 0)
                {
                    Spinedata.AnimationName = "walking";
                    Spinedata.loop = true;
                }
                else
                {
                    Spinedata.AnimationName = "standing";
                }
            }
            if (ObjectSelected)
            {
                if (Coll != null)
                {
                    if (Coll.gameObject.tag == "EventObject")
                    {
                        // Touch events fire and are destroyed without any input.
                        if (Coll.gameObject.GetComponent<TouchEvent>() != null)
                        {
                            Coll.gameObject.GetComponent<TouchEvent>().TargetEvent.Invoke();
                            Destroy(Coll.gameObject);
                        }
                        else if (Coll.gameObject.GetComponent<EventObject>() != null
                            && !Coll.gameObject.GetComponent<EventObject>().BUseless && !Coll.gameObject.GetComponent<EventObject>().Stop)
                        {
                            // Useless or stopped objects are ignored. Right-click is checked
                            // first, so if it went down over UI, the E and Collision branch is
                            // skipped that frame.
                            if (Input.GetMouseButtonDown(1))
                            {
                                if (!EventSystem.current.IsPointerOverGameObject())
                                {
                                    // Monster, then Lock, then the plain event: the first flag set
                                    // decides the single action that runs.
                                    if (Coll.gameObject.GetComponent<EventObject>().Monster)
                                    {
                                        Coll.gameObject.GetComponent<EventObject>().MonsterEvent.Activate();
                                    }
                                    else if (Coll.gameObject.GetComponent<EventObject>().Lock)
                                    {
                                        Coll.gameObject.GetComponent<EventObject>().unlockEvent.Unlock();
                                    }
                                    else
                                    {
                                        Coll.gameObject.GetComponent<EventObject>().EventTrigger();
                                    }
                                }
                            }
                            else if (Input.GetKeyDown(KeyCode.E) || Coll.gameObject.GetComponent<EventObject>().Collision)
                            {
                                // A Collision object needs no key and fires on each frame it stays
                                // selected without a right-click.
                                if (Coll.gameObject.GetComponent<EventObject>().Monster)
                                {
                                    Coll.gameObject.GetComponent<EventObject>().MonsterEvent.Activate();
                                }
                                else if (Coll.gameObject.GetComponent<EventObject>().Lock)
                                {
                                    Coll.gameObject.GetComponent<EventObject>().unlockEvent.Unlock();
                                }
                                else
                                {
                                    Coll.gameObject.GetComponent<EventObject>().EventTrigger();
                                }
                            }
                        }
                    }
                }
            }
            // Runs after the Q branch, so on a frame with both, LightStop is the later call.
            if (Movevec != Vector2.zero)
            {
                StageSystem.instance.LightStop();
            }
        }
    }

    public void LateUpdate()
    {
    }

    public void JumpEnd()
    {
        CAni.SetBool("Jump", false);
    }

    /// <summary>
    /// Freezes the player visually and clears the selection; the component itself stays enabled.
    /// </summary>
    public void Stop()
    {
        if (Spinedata.AnimationName == "walking")
        {
            Spinedata.AnimationName = "standing";
        }
        Movevec = Vector2.zero;
        ObjectSelected = false;
        Emoji.Off();
        Spinedata.timeScale = 1f;
        CAni.SetBool("Jump", false);
    }
    [HideInInspector]
    public float Jump = 0.042f;
    [HideInInspector]
    public float grav = 0.0032f;
    /// <summary>
    /// Keyboard y is damped: halved on diagonals and scaled by 0.85 when vertical only, so with
    /// speed 240 a diagonal gives (240, 120) and straight up gives 204. The scaling is done in
    /// place, so it compounds if several physics steps run before Update rebuilds Movevec.
    /// </summary>
    void FixedUpdate()
    {
        if (!MouseMove)
        {
            if (Movevec.x != 0 && Movevec.y != 0)
            {
                Movevec.y *= 0.5f;
            }
            else if (Movevec.y != 0)
            {
                Movevec.y *= 0.85f;
            }
        }

        // With 0.043 and 0.0033, JumpSpeed turns negative after about fourteen ticks, and the
        // child then falls back.
        if (JumpSpeed != 0)
        {
            LucyCharMiantr.Translate(0, JumpSpeed, 0);
            JumpSpeed -= grav;
        }
        if (LucyCharMiantr.localPosition.y <= 0)
        {
            LucyCharMiantr.localPosition = Vector2.zero;
            JumpSpeed = 0;
        }
        // Jumps refill whenever the child is not rising and is within 0.07 of the ground, which
        // includes standing and the end of a fall. The count is 1, plus 1 with Scroll_Quick_Buff,
        // plus the Vitality buff's StackNum; the quick buff with two stacks gives 4.
        if (JumpSpeed <= 0)
        {
            if (LucyCharMiantr.localPosition.y <= 0.07f)
            {
                JumpLeft = 1;
                AchieveforJump = 1;
                if (PlayData.TSavedata.FieldBuffs.Find(a => a is Scrolls.Scroll_Quick_Buff) != null)
                {
                    JumpLeft += 1;
                    AchieveforJump += 1;
                }
                if (PlayData.TSavedata.LucyInfo.Buffs_Field.Find(a => a.BuffData.Key == GDEItemKeys.Buff_B_Scroll_Vitality) != null)
                {
                    JumpLeft += PlayData.TSavedata.LucyInfo.Buffs_Field.Find(a => a.BuffData.Key == GDEItemKeys.Buff_B_Scroll_Vitality).StackNum;
                    AchieveforJump += PlayData.TSavedata.LucyInfo.Buffs_Field.Find(a => a.BuffData.Key == GDEItemKeys.Buff_B_Scroll_Vitality).StackNum;
                }
            }
        }
        // Movevec is a force, not a velocity, so top speed also depends on the body's mass and
        // drag.
        rigiedbody.AddForce(Movevec);
    }

    public int Per1i;
    public int Per2i;
    /// <summary>
    /// Adds the buff that both Speed and the jump refill check.
    /// </summary>
    public void FastRun()
    {
        PlayData.FieldBuffAdd(new Scrolls.Scroll_Quick_Buff());
    }

    /// <summary>
    /// While the collider is a trigger, the player passes through solid colliders.
    /// </summary>
    public void Fly()
    {
        GetComponent<Collider2D>().isTrigger = !GetComponent<Collider2D>().isTrigger;
    }

    /// <summary>
    /// Hides the emoji only when an object was stored, then clears the static selection and Coll.
    /// </summary>
    public void InteractExit()
    {
        if (Coll != null)
        {
            Emoji.Off();
        }
        ObjectSelected = false;
        Coll = null;
    }

    /// <summary>
    /// Any EventObject leaving clears the selection, even while another still overlaps; the next
    /// OnTriggerStay2D reselects it.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "EventObject")
        {
            InteractExit();
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        // Unity still sends trigger messages to disabled components, so this check keeps a
        // disabled controller from selecting objects.
        if (!enabled)
        {
            return;
        }
        if (coll.gameObject.tag == "EventObject")
        {
            // The latest overlapping EventObject overwrites Coll on each call.
            Coll = coll;
            collObject = coll.gameObject;
            if (Coll.gameObject.GetComponent<TouchEvent>() != null)
            {
                Coll.gameObject.GetComponent<TouchEvent>().TargetEvent.Invoke();
            }
            else if (coll.gameObject.GetComponent<EventObject>() != null
                && !coll.gameObject.GetComponent<EventObject>().BUseless && !ObjectSelected)
            {
                // The ObjectSelected guard makes OnPlayer and the emoji run once per selection,
                // not every physics step.
                coll.gameObject.GetComponent<EventObject>().OnPlayer();
                ObjectSelected = true;
                // Collision objects show no prompt, since Update fires them without input.
                if (!coll.gameObject.GetComponent<EventObject>().Collision)
                {
                    if (coll.gameObject.GetComponent<EventObject>().Key || coll.gameObject.GetComponent<EventObject>().Lock)
                    {
                        Emoji.On(Key);
                    }
                    else
                    {
                        Emoji.On(Interactsprite);
                    }
                }
            }
        }
    }
}
