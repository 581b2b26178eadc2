/*
 * Runs a scripted scene driven by an Animator whose clip fires animation events into the public
 * methods here. OnEnable takes over the camera and letterbox, captures the player's Spine skeleton
 * and reads the current clip on layer 0. While enabled, Update pins the camera and the player to
 * marker transforms every frame. Event handlers swap Spine animations on the player or on indexed
 * cast members, show emoji bubbles, fire extra UnityEvents, and freeze the Animator while dialogue
 * runs until Play resumes it. Several end methods restore the camera, letterbox and player and
 * invoke EndEvent; they differ in what they tear down and whether they fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;
using UnityEngine.Audio;
using UnityEngine.Playables;
using DarkTonic.MasterAudio;
using UnityEngine.Events;

public class CutSceneMain : MonoBehaviour
{
    public Transform CameraPos;
    public Dialogue MyDial;
    public Animator MainAni;
    public SkeletonAnimation[] CharSkeletons;
    /// <summary>
    /// Filled in OnEnable from the field player's Spine data; the Player* event handlers act on it.
    /// </summary>
    [HideInInspector] public SkeletonAnimation Player;
    public Transform PlayerPos;
    /// <summary>
    /// False until the first PlayDialogue call, which starts the dialogue; later calls only resume
    /// it.
    /// </summary>
    private bool isActivate;
    public BubbleEmoji[] bubbleEmojis;
    public UnityEvent EndEvent;
    /// <summary>
    /// Indexed by EventOut's argument; an index outside the array throws.
    /// </summary>
    public UnityEvent[] EventTemp;
    private CutsceneAni[] CharAnis;
    private AnimationClip myClip;
    private AnimatorStateInfo mystate;
    private float fulltime;
    private bool[] eventfire;
    public bool Pause;
    /// <summary>
    /// Optional spot the player is moved to when any of the end methods runs.
    /// </summary>
    public Transform LastPos;

    private void Start()
    {
        AnimationClip AClip = new AnimationClip();
    }

    private void OnEnable()
    {
        // The camera is locked only when there is a marker to drive it; every end method unlocks
        // it under the same condition.
        if (CameraPos != null)
            FieldSystem.instance.CamStop = true;
        Player = FieldSystem.instance.Playercontrol.Spinedata;

        UIManager.inst.LetterBoxOn = true;
        if (MyDial == null)
            MyDial = Dialogue.Instance;
        MainAni.enabled = true;

        CharAnis = new CutsceneAni[CharSkeletons.Length];
        for (int i = 0; i < CharAnis.Length; i++)
        {
            CharAnis[i] = new CutsceneAni();
            CharAnis[i].skeletonani = CharSkeletons[i];
        }

        // Assumes layer 0 is already playing at least one clip; an empty clip-info array makes
        // this index throw.
        myClip = MainAni.GetCurrentAnimatorClipInfo(0)[0].clip;

        mystate = MainAni.GetCurrentAnimatorStateInfo(0);

        eventfire = new bool[myClip.events.Length];

    }
    

    void Update()
    {
        // Runs every frame while enabled, so an animated marker carries the camera and the player
        // along with it.
        if (CameraPos != null)
        {


            FieldSystem.instance.MainCamSmooth.Move(CameraPos.position);
            FieldSystem.instance.MainCamSmooth.Rotate(CameraPos.rotation);
        }
        if (PlayerPos != null)
        {
            FieldSystem.instance.Player.transform.position = PlayerPos.position;
            // Facing is read from the marker's scale: exactly 1 faces right, and any other value,
            // such as -1 or 0.5, faces left.
            if(PlayerPos.transform.localScale.x ==1)
            {
                FieldSystem.instance.Playercontrol.Right = true;
            }
            else
            {
                FieldSystem.instance.Playercontrol.Right = false;
            }
        }
    }

    private void FixedUpdate()
    {
    }

  
    /// <summary>
    /// Animation event handler: stringParameter names the Spine animation, and floatParameter 1
    /// makes it loop while any other value plays it once.
    /// </summary>
    public void PlayerAniChange(AnimationEvent MyEvent)
    {
        bool Loop = false;
        if (MyEvent.floatParameter == 1f)
        {
            Loop = true;
        }
        Player.loop = Loop;
        Player.AnimationName = MyEvent.stringParameter;
    }
    /// <summary>
    /// Plays stringParameter once on track 0, then queues a looping "standing" on the same track so
    /// the player returns to idle when it finishes.
    /// </summary>
    public void PlayerAniChageafStand(AnimationEvent MyEvent)
    {
        Player.AnimationState.SetAnimation(0, MyEvent.stringParameter, false);
        Player.AnimationState.AddAnimation(0, "standing", true, 0f);
    }






    public void PlayertimescaleChange(float timescale)
    {
        Player.timeScale = timescale;
    }

    public void OnDisable()
    {
        UIManager.inst.LetterBoxOn = false;

    }


    /// <summary>
    /// Lets a clip event call an inspector-wired UnityEvent by index.
    /// </summary>
    public void EventOut(int num)
    {
        EventTemp[num].Invoke();
    }
    public void BubbleOn(int Num)
    {
        bubbleEmojis[Num].On();
    }
    public void BubbleOff(int Num)
    {
        bubbleEmojis[Num].Off();
    }
    /// <summary>
    /// Works like PlayerAniChange but targets the cast member at intParameter in CharSkeletons.
    /// </summary>
    public void AniChange(AnimationEvent MyEvent)
    {
        bool Loop = false;
        if (MyEvent.floatParameter == 1f)
        {
            Loop = true;
        }
        CharSkeletons[MyEvent.intParameter].loop = Loop;
        CharSkeletons[MyEvent.intParameter].AnimationName = MyEvent.stringParameter;
    }
    public void AniChangeafStand(AnimationEvent MyEvent)
    {
        CharSkeletons[MyEvent.intParameter].AnimationState.SetAnimation(0, MyEvent.stringParameter, false);
        CharSkeletons[MyEvent.intParameter].AnimationState.AddAnimation(0, "standing", true, 0f);
    }
    /// <summary>
    /// Speed 0 freezes the cutscene clip so it waits on the dialogue; Play sets it back to 1.
    /// </summary>
    public void PlayDialogue()
    {
        if (!isActivate)
        {
            MyDial.Activate();
            UIManager.inst.TextDialogue.FieldState = true;
            UIManager.inst.TextDialogue.NoSkip = true;
            isActivate = true;
        }
        else
        {
            UIManager.inst.TextDialogue.Play();
        }
        MainAni.speed = 0f;
    }
    /// <summary>
    /// Resumes the clip, fires the Animator's "Play" trigger and pauses the text dialogue,
    /// reversing PlayDialogue.
    /// </summary>
    public void Play()
    {
        MainAni.speed = 1f;
        MainAni.SetTrigger("Play");
        UIManager.inst.TextDialogue.Pause();
    }
    public void PauseDialogue()
    {
        UIManager.inst.TextDialogue.Pause();
    }
    public void SimplePause()
    {
        MainAni.speed = 0f;
    }
    public void SimplePlay()
    {
        MainAni.speed = 1f;
    }

    /// <summary>
    /// Full end: disables the Animator, restores the letterbox, player scale and camera, runs
    /// EndEvent and removes the whole cutscene object.
    /// </summary>
    public void CutSceneEnd()
    {
        MainAni.enabled = false;
        UIManager.inst.LetterBoxOn = false;
        FieldSystem.instance.Player.transform.localScale = new Vector3(1, 1, 1);
        EndEvent.Invoke();
        if (CameraPos != null)
            FieldSystem.instance.CamStop = false;
        if(LastPos != null)
        {
            FieldSystem.instance.Player.transform.position = LastPos.position;
        }
        // Unity defers destruction to the end of the frame, so the music fade below still runs.
        Destroy(gameObject);

        MasterAudio.FadeBusToVolume("StoryBGM", 0f, 1f, null, true, true);
    }
    public void BGMEnd()
    {
        MasterAudio.FadeBusToVolume("StoryBGM", 0f, 1f, null, true, true);
    }
    /// <summary>
    /// The coroutine is owned by FieldSystem, so it keeps running after this object is destroyed
    /// inside it.
    /// </summary>
    public void CutSceneEndFade()
    {
        FieldSystem.instance.StartCoroutine(_CutSceneEndFade());
    }
    public IEnumerator _CutSceneEndFade()
    {
        // The screen fades to black first, and only then is the scene torn down.
        yield return StartCoroutine(UIManager.inst.FadeBlack_Out(2));
        MainAni.enabled = false;
        UIManager.inst.LetterBoxOn = false;
        FieldSystem.instance.Player.transform.localScale = new Vector3(1, 1, 1);
        EndEvent.Invoke();
        if (CameraPos != null)
            FieldSystem.instance.CamStop = false;
        if (LastPos != null)
        {
            FieldSystem.instance.Player.transform.position = LastPos.position;
        }
        Destroy(this.gameObject);
        // Started on FieldSystem because this object is already marked for destruction.
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(2));
    }
    /// <summary>
    /// Ends without destroying anything: only this component is disabled, which stops Update from
    /// holding the camera and the player.
    /// </summary>
    public void CutSceneEndSort()
    {
        FieldSystem.instance.Player.transform.localScale = new Vector3(1, 1, 1);
        MainAni.enabled = false;
        UIManager.inst.LetterBoxOn = false;
        EndEvent.Invoke();
        if (CameraPos != null)
            FieldSystem.instance.CamStop = false;
        enabled = false;
        if (LastPos != null)
        {
            FieldSystem.instance.Player.transform.position = LastPos.position;
        }
    }
    /// <summary>
    /// Leaves MainAni enabled and destroys only this component, so the Animator's clip can keep
    /// playing after control returns.
    /// </summary>
    public void CutSceneEndAniplay()
    {
        FieldSystem.instance.Player.transform.localScale = new Vector3(1, 1, 1);
        UIManager.inst.LetterBoxOn = false;
        EndEvent.Invoke();
        if (CameraPos != null)
            FieldSystem.instance.CamStop = false;
        enabled = false;
        if (LastPos != null)
        {
            FieldSystem.instance.Player.transform.position = LastPos.position;
        }
        Destroy(this);
    }
    /// <summary>
    /// Both fades run on FieldSystem, so they finish even if the cutscene is destroyed in the
    /// meantime.
    /// </summary>
    public void FadeBlack(float Speed)
    {
        FieldSystem.instance.StartCoroutine(MapFadeBlack(Speed));
    }
    public void FadeIn(float Speed)
    {
        FieldSystem.instance.StartCoroutine(_FadeIn(Speed));
    }
    public void QuickFadeIn()
    {
        UIManager.inst.ForceFadeIn();
    }
    public void QuickFadeOut()
    {
        UIManager.inst.ForceFadeOut();
    }
    public IEnumerator _FadeIn(float Speed)
    {
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(Speed));
    }
    public IEnumerator MapFadeBlack(float Speed)
    {
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_Out(Speed));
    }
}

public class CutsceneAni
{
    public SkeletonAnimation skeletonani;
    /// <summary>
    /// Its signature matches Spine's track-entry callbacks; it switches the skeleton back to a
    /// looping "standing".
    /// </summary>
    public void StandAni(Spine.TrackEntry trackEntry)
    {
        skeletonani.AnimationName = "standing";
        skeletonani.loop = true;
    }
}
