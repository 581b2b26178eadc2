/*
 * Builds and runs one field stage as a scene singleton. StageInit loads the stage data and has
 * HexGenerator produce a hex map. InstantiateIsometric then spawns the isometric and hex tiles,
 * event objects, monster effects and decorations, and StageStart places the player and plays the
 * intro. Every frame, Update calls PlayerCollider, which turns the player's world position into
 * the hex cell PlayerPos; when that cell changes, UpdateMove reveals sight through SightView and
 * starts a battle on a monster tile. Map, StageData, PlayerPos and the objective counters behind
 * ClearMap are shared by all these steps, and in debug mode typed text is matched against cheat
 * commands.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;
using UnityEngine;
using Spine.Unity;
using GameDataEditor;
using TMPro;
using DarkTonic.MasterAudio;

public class StageSystem : MonoBehaviour
{
    /// <summary>
    /// Spacing of hex tiles in InstantiateIsometric. Only the y part is read there: rows are
    /// TileSize.y apart and odd columns shift up by half of it. With the default (8, 3), cell (1,
    /// 2) lands at (1*5+1, 2*3+1.5) = (6, 7.5).
    /// </summary>
    [SerializeField]
    Vector2 TileSize = new Vector2(8, 3);
    /// <summary>
    /// Spacing of isometric tiles. Columns step by half of x and the whole grid is shifted left by
    /// one x, while rows step by y and odd columns rise by half a row. With (2, 1), cell (3, 2)
    /// lands at (3*1-2, 2+0.5) = (1, 2.5).
    /// </summary>
    [SerializeField]
    Vector2 IsoTileSize = new Vector2(2f, 1);
    public GameObject GroundTile;
    /// <summary>
    /// Assigned in Awake, so other components must not read it before this object has awoken; if a
    /// second StageSystem awakes, it replaces the reference.
    /// </summary>
    public static StageSystem instance;
    public HexMap Map;
    public IsoMap Map_Iso;
    public GameObject HexTilePrefab;
    public GameObject IsoTilePrefab;
    public GameObject TileDecoPrefab;
    public GameObject BlockObjectPrefab;
    public GameObject TeleportEffect;
    public GameObject StageEffect;
    public GameObject BeforeDust;
    public GameObject StageStartTeleportEffect;
    public GameObject LucyNeckButton;
    public Material DecoWhite;
    /// <summary>
    /// Hex grid cell (column, row) the player stands on, stored as floats and cast to int wherever
    /// it indexes Map.MapObject. StageStart sets it to the start tile, and PlayerCollider updates
    /// it every frame.
    /// </summary>
    public Vector2 PlayerPos;
    /// <summary>
    /// Toggled by the "peace" cheat; while true, UpdateMove still reveals sight but neither starts
    /// battles nor raises the event tutorial flag.
    /// </summary>
    bool peacemode = false;
    public GDEStageData StageData;
    /// <summary>
    /// Number of objectives needed before ClearMap can be true; StageInit resets it to 0, or to 1
    /// on the tutorial stage, and GetObjective is compared against it.
    /// </summary>
    int _MaxObjecive;
    public int GetObjective;

    /// <summary>
    /// Not cached: each read fetches FieldSystem.instance.Player, so it follows whatever player
    /// object FieldSystem currently holds.
    /// </summary>
    public GameObject Player
    {
        get
        {
            return FieldSystem.instance.Player;
        }
    }
    public bool ClearBoss;
    /// <summary>
    /// The getter has a side effect: whenever the objective count has reached the target and the
    /// boss is cleared, it sets Map.DoorOpen before returning true. Update reads it every frame, so
    /// the door opens on the first frame the conditions hold. Example: with _MaxObjecive 0 and
    /// GetObjective 0, setting ClearBoss alone makes it true.
    /// </summary>
    public bool ClearMap
    { get
        {
            if (GetObjective >= _MaxObjecive && ClearBoss)
            {
                if (Map != null)
                {
                    Map.DoorOpen = true;
                }
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Hex radius used by SightView; StageStart lowers it to 3 before the first reveal.
    /// </summary>
    int PlayerSight = 4;
    public int MovingTileNum;
    public MiniMap minimap;
    public TextMeshProUGUI ArkReturnText;
    public PlayerStop playerstop;

    public GameObject DemoNextStage;
    /// <summary>
    /// Pool of field battles for monster tiles that have no fixed queue; StageInit replaces it with
    /// StageData.FieldEnemy, and UpdateMove draws from it at random.
    /// </summary>
    public List<GDEEnemyQueueData> EnemyQueue = new List<GDEEnemyQueueData>();
    /// <summary>
    /// One A* instance reused by SightView, StartAni and the fogwayout cheat; each query calls
    /// Start and sets its flags before Update, then reads NowNode as the found path.
    /// </summary>
    AStar SightAstar = new AStar();
    public Material spritemat;
    public GameObject ManaLow;
    public GameObject DrawLow;
    public GameObject LevelLow;

    /// <summary>
    /// Update stores the ClearMap result here every frame, which also runs the getter's
    /// door-opening side effect.
    /// </summary>
    bool ClearMap_B = false;

    public GameObject StageMapObject;
    bool _NowHorrorTile = false;
    /// <summary>
    /// The setter acts only when the value changes. Turning it on stops any earlier HorrorTile loop
    /// before starting a new one, so at most one loop raises horror, and turning it off stops the
    /// loop; setting the same value twice does nothing.
    /// </summary>
    public bool NowHorrorTile
    {
        get { return _NowHorrorTile; }
        set
        {
            if (value != _NowHorrorTile)
            {
                if (value)
                {
                    if (NowHorrorCoroutine != null)
                        StopCoroutine(NowHorrorCoroutine);
                    NowHorrorCoroutine = StartCoroutine(HorrorTile());
                }
                else if (NowHorrorCoroutine != null)
                {
                    StopCoroutine(NowHorrorCoroutine);
                }
            }
            _NowHorrorTile = value;
        }
    }

    /// <summary>
    /// Handle of the running HorrorTile coroutine, needed so the NowHorrorTile setter can stop it.
    /// </summary>
    Coroutine NowHorrorCoroutine;

    /// <summary>
    /// Set at the end of InstantiateIsometric; while it is not null, LateUpdate points the player's
    /// target light toward this tile every frame.
    /// </summary>
    public MapTile BossTile;

    public TextMeshProUGUI MainStageTitleText;
    public Animator MainStageTitleAni;
    /// <summary>
    /// Set in Update the first time Stage3 is cleared, so DemoClear runs only once per component
    /// lifetime.
    /// </summary>
    public bool DemoEndB;
    /// <summary>
    /// Opening cutscene of the tutorial: spawns the tutorial object, freezes the player in a
    /// collapsed pose with letterbox and UI hidden, waits for LoopScript to finish, then fades,
    /// plays the get-up animation and hands control back. The waits chain the steps, so it must run
    /// as a coroutine and takes more than fifteen seconds of game and real time together.
    /// </summary>
    public IEnumerator DemoStart(GameObject TutorialObject)
    {
        yield return new WaitForFixedUpdate();

        PlayData.StoryPart = true;
        // The run restarts with an empty party; the tutorial's own events fill it later.
        PlayData.TSavedata.Party.Clear();

        // Parented under StageMapObject, so a stage must already be built; the copy Temp4 supplies
        // StoryHelp at the end, while Emoji_Twist is read from the prefab argument.
        GameObject Temp4 = Instantiate(TutorialObject, instance.StageMapObject.transform);
        Temp4.transform.localPosition = Vector3.zero;

        // StopRun, the speed percentage and DonUpdate together keep the player from acting until
        // DonUpdate is cleared near the end.
        FieldSystem.instance.Playercontrol.StopRun = true;
        FieldSystem.instance.Playercontrol.SpeedPer = 75;

        UIManager.inst.LetterBoxOn = true;

        FieldSystem.instance.Playercontrol.Light.LightOn = false;
        FieldSystem.instance.NowMap.PlayerLightOn = false;
        PartyInventory.Ins.gameObject.SetActive(false);
        instance.LucyNeckButton.SetActive(false);
        FieldSystem.instance.LucyM.gameObject.SetActive(false);
        FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
        FieldSystem.instance.Playercontrol.Light.LightColor = new Color(1,1,1,0.5f);
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "die";
        FieldSystem.instance.Playercontrol.DonUpdate = true;
        // Starts the camera 3.5 units below the player at z -7; the later Move brings it to -6
        // with a tilt, and smoothtime 1.2 makes that move slow.
        FieldSystem.instance.MainCamera.transform.position = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y - 3.5f, -7);
        FieldSystem.instance.MainCamSmooth.smoothtime = 1.2f;
        FieldSystem.instance.MainCamSmooth.CamSmooth = 1;
        yield return new WaitForSeconds(1f);


        // Both flags stop FieldSystem from moving the camera on its own, so the scripted camera
        // moves aren't overwritten; they are cleared again after the player gets up.
        FieldSystem.instance.MapCamUpdateStop = true;
        FieldSystem.instance.CamStop = true;

        // Real-time waits keep the timing independent of Time.timeScale.
        yield return new WaitForSecondsRealtime(3f);
        // Alpha of the first two separator slots set to zero for the following close-up.
        FieldSystem.instance.Playercontrol.Spinedata.separatorSlots[0].A = 0;
        FieldSystem.instance.Playercontrol.Spinedata.separatorSlots[1].A = 0;
        FieldSystem.instance.MainCamSmooth.Move(new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y - 3.5f, -6));
        FieldSystem.instance.MainCamSmooth.Rotate(new Quaternion(-0.3f, 0, 0, 0.99f));
        // Polls every half second of real time and exits only once LoopScript.NowOn becomes false;
        // until then the cutscene holds here.
        while (true)
        {
            yield return new WaitForSecondsRealtime(0.5f);
            if (!LoopScript.NowOn)
            {
                break;
            }
        }
        
        // The fade runs as a separate coroutine, so it plays during the following 3 second wait
        // instead of before it.
        StartCoroutine(UIManager.inst.FadeBlack_In(1f));
        GetComponent<PlayerStop>().Blur = true;
        yield return new WaitForSeconds(3f);

        // Camera smoothing goes back to the normal values (0.2, 3) used in play, after the slow
        // cutscene settings.
        FieldSystem.instance.MainCamSmooth.smoothtime = 0.2f;
        FieldSystem.instance.MainCamSmooth.CamSmooth = 3f;


        // One frame passes between restoring the camera and disabling PlayerStop and its blur.
        yield return null;
        GetComponent<PlayerStop>().enabled = false;
        GetComponent<PlayerStop>().Blur = false;

        yield return new WaitForSeconds(1);
        // Loop off so the get-up animation plays once; the 3.66 second wait lets it finish before
        // the looping standing animation replaces it.
        FieldSystem.instance.Playercontrol.Spinedata.loop = false;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "get up";
        yield return new WaitForSeconds(3.66f);
        FieldSystem.instance.Playercontrol.Spinedata.loop = true;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";
        FieldSystem.instance.Playercontrol.Light.Radius = 10;
        // Horror maximum for the tutorial; HorrorLight divides the current horror by this value.
        PlayData.MaxHorror = 30;
        yield return new WaitForSeconds(0.3f);
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "headache standing";
        FieldSystem.instance.Playercontrol.Emoji.On(TutorialObject.GetComponent<TutorialEventsCode>().Emoji_Twist);
        yield return new WaitForSeconds(1.5f);
        FieldSystem.instance.Playercontrol.Emoji.Off();
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";

        // Starts the garden ambience and fades its bus to full volume in one second.
        MasterAudio.PlaySound("Ambi_Garden");
        MasterAudio.FadeBusToVolume("Ambi", 1, 1);
        UIManager.inst.LetterBoxOn = false;

        yield return new WaitForSeconds(1);
        FieldSystem.instance.MapCamUpdateStop = false;
        FieldSystem.instance.CamStop = false;

        // Tutorial counts as stage 0, which keeps the low-mana, low-draw and low-level warnings in
        // Update hidden.
        PlayData.TSavedata.StageNum = 0;
        yield return new WaitForSeconds(1);
        // Last step of the hand-back; from here the player controller runs its own updates again.
        FieldSystem.instance.Playercontrol.DonUpdate = false;


        // Opens the story help window from the spawned tutorial object once the player can move.
        UIManager.InstantiateActive(Temp4.GetComponent<TutorialEventsCode>().StoryHelp);

        yield return null;
    }
    private void Awake()
    {
        // Set in Awake so that Start methods of other objects already find the singleton.
        instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Picks a boss and starts its battle on the stage's battle map. Candidates are bosses without
    /// Lock, plus locked ones the save has unlocked; among them, any the statistics show no kill
    /// for are preferred, and all candidates are the fallback. Example: A open, B locked and not
    /// unlocked, C open but killed gives candidates {A, C}, unkilled {A}, so A fights.
    /// </summary>
    public IEnumerator BossEnter()
    {
        // PlayerStop is switched on before the battle starts.
        GetComponent<PlayerStop>().enabled = true;
        List<GDEEnemyQueueData> tempb = new List<GDEEnemyQueueData>();
        foreach (GDEEnemyQueueData bos in instance.StageData.Bosses)
        {
            if (!bos.Lock)
            {
                tempb.Add(bos);
            }
            else if (bos.Lock && SaveManager.IsUnlock(bos.Key, SaveManager. NowData.unlockList.UnlockBoss))
            {
                tempb.Add(bos);
            }
        }
        // Keeps candidates with no BossKills record of the same key.
        List<GDEEnemyQueueData> tempb2 = new List<GDEEnemyQueueData>();
        for (int i = 0; i < tempb.Count; i++)
        {
	        if (SaveManager. NowData.statistics.BossKills.Find(a => a.BossKey == tempb[i].Key) == null)
            {
                tempb2.Add(tempb[i]);
            }
        }
        // Random pick from the unkilled list when it has entries, otherwise from every candidate.
        if (tempb2.Count != 0)
            FieldSystem.instance.BattleStart(tempb2.Random(), instance.StageData.BattleMap.Key);
        else
            FieldSystem.instance.BattleStart(tempb.Random(), instance.StageData.BattleMap.Key);
        yield return null;
    }
    /// <summary>
    /// Raises PlayData.Horror by 1 every half second of game time, about 2 per second, with no
    /// upper limit here; it runs until the NowHorrorTile setter stops it.
    /// </summary>
    public IEnumerator HorrorTile()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            PlayData.Horror ++;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Runs first so PlayerPos and any battle start reflect this frame's position before the
        // checks below.
        PlayerCollider();
        if (SaveManager.savemanager.DebugMode)
        {
            // Cheat text is read only when the save manager's debug mode is on.
            CheatChack();
        }
        ClearMap_B = ClearMap;

        // Text is set every frame: the next-stage label by default, replaced by the return-to-ark
        // label during the story part.
        ArkReturnText.text = I2.Loc.ScriptLocalization.UI_Field.MoveNextStage;
        if (PlayData.StoryPart)
        {
            ArkReturnText.text = I2.Loc.ScriptLocalization.UI_Field.ReturnArk;

        }


        // Back button shows only when the map is cleared and the minimap is not in map mode.
        if (ClearMap == true)
        {
            if (minimap.MapMode)
            {
                FieldSystem.instance.BackButtonAni.SetBool("On",false);
            }
            else
            {
                FieldSystem.instance.BackButtonAni.SetBool("On", true);
            }

            // Stage3 doubles as the demo end: the first frame it is cleared, DemoEndB is set and
            // DemoClear runs.
            if (StageData.Key == GDEItemKeys.Stage_Stage3 && !DemoEndB)
            {
                DemoEndB = true;
                DemoClear();
            }
        }
        else
        {
            FieldSystem.instance.BackButtonAni.SetBool("On", false);
        }

        // Raised every frame while the player holds 2 or more souls, and only in the scene named
        // Field.
        if (PlayData.Soul >= 2)
        {
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Field")
            {
                TutorialSystem.TutorialFlag(TutorialFlagCheck.EnoughSoul);
            }
        }
        // The three warnings are hidden first each frame and shown again only while their
        // condition still holds, so they vanish once the condition ends.
        ManaLow.SetActive(false);
        DrawLow.SetActive(false);
        LevelLow.SetActive(false);
        // Warnings apply from stage 1 on and never in the camp. Mana warns while the AP upgrade is
        // 0, draw warns while SkillDraw is 0, and in stages 1 to 3 the level warning shows if no
        // member has LV other than 1. Example: levels {1, 1} warn, {1, 2} don't, and an empty
        // party warns.
        if (PlayData.TSavedata.StageNum >= 1 && Map.StageData.Key != GDEItemKeys.Stage_Stage_Camp)
        {
            if (PlayData.TSavedata.SoulUpgrade.AP == 0)
            {
                ManaLow.SetActive(true);
            }
            if (PlayData.TSavedata.SoulUpgrade.SkillDraw == 0)
            {
                DrawLow.SetActive(true);
            }
            if (PlayData.TSavedata.StageNum <= 3)
            {
                // Set once any party member's level differs from 1.
                bool True = false;
                foreach(Character C in PlayData.TSavedata.Party)
                {
                    if (C.LV != 1)
                    {
                        True = true;
                    }
                }
                if (!True)
                {
                    LevelLow.SetActive(true);
                }
            }
        }

    }
    void LateUpdate()
    {
        // Turns the target light on the Z axis to the angle Misc.GetAngle gives from the light to
        // the boss tile, so it keeps pointing at the goal.
        if (BossTile != null)
        {
            FieldSystem.instance.Playercontrol.TargetLighttr.transform.localRotation =
            Quaternion.Euler(0, 0, Misc.GetAngle(FieldSystem.instance.Playercontrol.TargetLighttr.transform.position, BossTile.HexTileComponent.transform.position));
        }
        // Runs after every Update, so while PlayerStop, a dialogue or the letterbox is active, the
        // light is switched off even if LightEnable turned it on earlier in the frame.
        if (PlayerStop.IsUsing || UIManager.GetIsdialogue || UIManager.inst.LetterBoxOn)
        {
            LightStop();
        }
    }
    public void FieldHelp()
    {



    }
    /// <summary>
    /// Shows the target light only while the map is not cleared, and zeroes Movevec so the player
    /// stops moving at that moment.
    /// </summary>
    public void LightEnable()
    {
        if (!ClearMap)
        {
            FieldSystem.instance.Playercontrol.TargetLight.SetBool("On", true);
            FieldSystem.instance.Playercontrol.Movevec = Vector2.zero;
        }
    }
    public void LightStop()
    {
        FieldSystem.instance.Playercontrol.TargetLight.SetBool("On", false);

    }
    public void Retiling()
    {
        Debug.Log("Test");
    }
    /// <summary>
    /// Handles arrival on a new cell. It reveals the view from PlayerPos and marks the cell opened.
    /// Unless peacemode is set, a monster cell starts its battle, with the cell's curse flag, and
    /// then becomes a plain road outside EventTileList, so it cannot start a fight again. Callers
    /// pass through PlayerCollider, MonsterTileDelete or other code.
    /// </summary>
    public void UpdateMove()
    {
        SightView(PlayerPos);
        Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Open = true;
        if (!peacemode)
        {
            if (Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Type is TileTypes.Monster)
            {
                var MS = Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Type as TileTypes.Monster;
                // A monster tile with no fixed queue draws from EnemyQueue. The loop makes up to
                // 10 draws and keeps the first key not yet in the save's EnemyQueueList, recording
                // it. If all 10 repeat, the last draw fights anyway without being recorded, so
                // repeats are only less likely, not excluded.
                if (MS.Queue == null)
                {
                    string Tempkey = EnemyQueue.Random().Key;
                    for (int i = 0; i < 10; i++)
                    {
                        Tempkey = EnemyQueue.Random().Key;
                        if (PlayData.TSavedata.EnemyQueueList.Find(a=>a == Tempkey) == null)
                        {
                            PlayData.TSavedata.EnemyQueueList.Add(Tempkey);
                            break;
                        }
                    }
                    // The curse flag is passed to the battle here and cleared only afterwards, so
                    // it must be read before the tile is reset.
                    FieldSystem.instance.BattleStart(new GDEEnemyQueueData(Tempkey), StageData.BattleMap.Key, Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Cursed);
                }
                else
                {
                    FieldSystem.instance.BattleStart(MS.Queue, StageData.BattleMap.Key, Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Cursed);
                }
                // The tile becomes a road and leaves EventTileList, so walking back onto it starts
                // nothing.
                Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Type = new TileTypes.Road();
                Map.EventTileList.Remove(Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y]);
                Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Cursed = false;
            }
            // Stepping onto a chest-type event raises the second chest tutorial flag.
            if (Map.MapObject[(int)PlayerPos.x, (int)PlayerPos.y].Info.Type is TileTypes.Event)
            {
                //인벤쪽
                TutorialSystem.TutorialFlag(TutorialFlagCheck.OpenChest2);
            }
        }
    }
    /// <summary>
    /// Turns a monster tile at Pos into an uncursed road, stops its ghost particle emission,
    /// destroys the effect group and then calls UpdateMove to refresh sight around the player.
    /// UpdateMove acts on PlayerPos, not on Pos.
    /// </summary>
    public void MonsterTileDelete(Vector2 Pos)
    {
        Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Type = new TileTypes.Road();
        Map.EventTileList.Remove(Map.MapObject[(int)Pos.x, (int)Pos.y]);
        Map.MapObject[(int)Pos.x, (int)Pos.y].Info.Cursed = false;
        var Emi = Map.MapObject[(int)Pos.x, (int)Pos.y].MonsterEffect.GetComponentInChildren<ParticleSystem>().emission;
        Emi.rateOverTime = 0;
        if (Map.MapObject[(int)Pos.x, (int)Pos.y].MonsterEffect != null)
        {
            Destroy(Map.MapObject[(int)Pos.x, (int)Pos.y].MonsterEffect);
        }
        UpdateMove();
    }
    /// <summary>
    /// Returns false if any cell MapRange returns for radius 1 around the player holds a Monster
    /// tile, and true otherwise.
    /// </summary>
    public bool ReturnHorrorBattleCheck()
    {
        List<Vector2> Temp = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 1, Map.Size);
        for (int i = 0; i < Temp.Count; i++)
        {
            if (Map.MapObject[(int)Temp[i].x, (int)Temp[i].y].Info.Type is TileTypes.Monster)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Resets the player light and camera vignette to fixed base values each call, then adds
    /// amounts scaled by Horror relative to MaxHorror. Because of the reset, repeated calls with
    /// the same horror give the same result rather than stacking. The first argument of each
    /// PerToNum call sets the scale of that horror-driven change.
    /// </summary>
    public void HorrorLight()
    {
        float HorrorLightPer = Misc.NumToPer( PlayData.MaxHorror,PlayData.Horror);
        FieldSystem.instance.Playercontrol.Light.smoothtime = 0.4f;
        FieldSystem.instance.Playercontrol.Light.Radius = 10;
        FieldSystem.instance.Playercontrol.Light.LightColor = new Color(1, 1, 1, 0.6f);
        FieldSystem.instance.Playercontrol.Light.Radius -= Misc.PerToNum(3, HorrorLightPer);

        UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration Temp = FieldSystem.instance.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
        Temp.intensity = 0.1f;
        Temp.blur = 0.4f;
        Temp.blurSpread = 1;
        Temp.chromaticAberration = 0.2f;

        Temp.intensity += Misc.PerToNum(0.4f, HorrorLightPer);
        Temp.blur += Misc.PerToNum(0.4f, HorrorLightPer);
        Temp.chromaticAberration += Misc.PerToNum(40, HorrorLightPer);
    }
    /// <summary>
    /// Finds which cell the player stands on. The first cell within radius 1 whose PosEnter
    /// collider contains the player's position becomes PlayerPos, and UpdateMove runs only if the
    /// cell changed. If no collider contains the player, PlayerPos stays as it was.
    /// </summary>
    public void PlayerCollider()
    {
        var list = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 1, Map.Size);
        var backup = PlayerPos;
        for (int i = 0; i < list.Count; i++)
        { 
            if (Map.MapObject[(int)list[i].x, (int)list[i].y].HexTileComponent.PosEnter.OverlapPoint(Player.transform.position))
            {
                PlayerPos = list[i];
                // Fog-wall cells cannot be stood on: the player is assigned to the nearest
                // non-fog-wall cell of the same radius-1 neighbourhood, measured to tile centres.
                if (!Map.MapObject[(int)list[i].x, (int)list[i].y].Info.Type.FogWall)
                {
                    if (list[i] != backup)
                    {
                        UpdateMove();
                    }
                    break;
                }
                else
                {
                    // Starts at 900 so the first qualifying distance replaces it; if every
                    // neighbour is a fog wall, realpos stays at the fog-wall cell already stored
                    // in PlayerPos.
                    var TempDist = 900f;
                    Vector2 realpos = PlayerPos;
                    for (int k = 0; k < list.Count; k++)
                    { 
                        if (!Map.MapObject[(int)list[k].x, (int)list[k].y].Info.Type.FogWall)
                        {
                            var tempdis = Vector2.Distance(Player.transform.position, Map.MapObject[(int)list[k].x, (int)list[k].y].HexTileComponent.transform.position);
                            if (tempdis < TempDist)
                            {
                                TempDist = tempdis;
                                realpos = list[k];
                            }
                        }
                    }
                    PlayerPos = realpos;
                    if (PlayerPos != backup)
                    {
                        UpdateMove();

                    }
                    break;
                }
            }
        }
        // Clamps the player inside Map_Iso.rect on both axes; each clamp also sets z to 0.
        if (Player.transform.position.x < Map_Iso.rect.x)
        {
            Player.transform.position = new Vector3(Map_Iso.rect.x, Player.transform.position.y,0);
        }
        if (Player.transform.position.x > Map_Iso.rect.xMax)
        {
            Player.transform.position = new Vector3(Map_Iso.rect.xMax, Player.transform.position.y, 0);
        }
        if (Player.transform.position.y < Map_Iso.rect.y)
        {
            Player.transform.position = new Vector3(Player.transform.position.x, Map_Iso.rect.y, 0);
        }
        if (Player.transform.position.y > Map_Iso.rect.yMax)
        {
            Player.transform.position = new Vector3(Player.transform.position.x, Map_Iso.rect.yMax, 0);
        }
    }
    /// <summary>
    /// Spawns the whole stage from the two maps: clears the old field, creates the StageField root,
    /// places every iso and hex tile, chooses and spawns event objects, turns some of them into
    /// monsters, applies the hard-difficulty curse, adds wall, block and ground decorations and
    /// ghost effects, and finally attaches the stage effect and finds the goal tile. StageData must
    /// already be set, and later passes depend on the flags earlier passes write.
    /// </summary>
    public void InstantiateIsometric(IsoMap Map,HexMap hexmap)
    {
        Map_Iso = Map;
        FieldSystem.instance.ClearMap();
        // Root for all stage objects; tiles, event objects and effects that need it are parented
        // here, and DemoStart and StartAni parent their own objects under it.
        StageMapObject = Instantiate(new GameObject("StageField"), FieldSystem.instance.FieldMap.transform);
        StageMapObject.tag = "FieldMap";
        var Tileset = StageData.Tile_Iso.GetComponent<StageIsoTile>();
        bool WreathBool = false;
        int FlowerCount = 5;
        // With the SecretWreath passive, hidden-wall hex tiles get a field effect and up to
        // FlowerCount (5) of their wall iso tiles get flowers.
        if (PlayData.Passive.Find(a => a.itemkey == GDEItemKeys.Item_Passive_SecretWreath) != null)
        {
            WreathBool = true;
        }
        for (int x = 0; x < Map.Size.x; x++)
        {
            for (int y = 0; y < Map.Size.y; y++)
            {
                float Yvata = y * IsoTileSize.y;
                if (x % 2 == 1)
                {
                    Yvata += IsoTileSize.y / 2;
                }
                // Iso tiles are not parented under the root here; the hex loop below moves each
                // one under its hex tile.
                Map.MapObject[x, y].Create(Instantiate(IsoTilePrefab, new Vector2(x * (IsoTileSize.x * 0.5f) - IsoTileSize.x, Yvata), Quaternion.identity));
            }
        }
        for (int x = 0; x < hexmap.Size.x; x++)
        {
            for (int y = 0; y < hexmap.Size.y; y++)
            {
                float Yvata = y * TileSize.y;
                if (x % 2 == 1)
                {
                    Yvata += TileSize.y / 2;
                }
                // Hex tiles go at x*5+1 on the horizontal axis, independent of TileSize.x.
                hexmap.MapObject[x, y].Create(Instantiate(HexTilePrefab, new Vector2(x * 5 + 1, Yvata), Quaternion.identity), StageMapObject.transform);
                // Each hex tile adopts its iso tiles under its enter transform, so they move and
                // toggle with the hex tile.
                for(int i = 0; i< hexmap.MapObject[x, y].MyTiles.Count; i ++)
                {
                    hexmap.MapObject[x, y].MyTiles[i].TileObject.transform.SetParent(hexmap.MapObject[x, y].HexTileComponent.enter.transform);
                }
                if(WreathBool && hexmap.MapObject[x, y].Info.Type is TileTypes.HiddenWall)
                {
                    var Gam = new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_SecretW_FieldEffect);
                    Instantiate (Gam.Gameobject, hexmap.MapObject[x, y].HexTileComponent.enter.transform);
                }
            }
        }
        // Sprites are assigned in a separate pass that starts only after every iso tile has been
        // created.
        for (int x = 0; x < Map.Size.x; x++)
        {
            for (int y = 0; y < Map.Size.y; y++)
            {
                Map.MapObject[x, y].SpriteSet(Tileset);

            }

        }

        // Per-stage budgets of rare small and rare large events; each rare pick spends one, and
        // once a budget is 0 rare picks are rejected and drawn again.
        int TempRareEventS = StageData.RareEvent_S;
        int TempRareEventL = StageData.RareEvent_L;
        List<string> Backup = new List<string>();
        for (int i = 0; i < hexmap.EventTileList.Count; i++)
        {
            GDEFieldObjectData Object = null;
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Event)
            {
                // A small event keeps a preset EventObject if the tile has one; otherwise it draws
                // from EventObject_S until it gets a non-rare object or a rare one while the small
                // budget lasts.
                while (true)
                {
                    if ((hexmap.EventTileList[i].Info.Type as TileTypes.Event).EventObject != null)
                    {
                        Object = (hexmap.EventTileList[i].Info.Type as TileTypes.Event).EventObject;
                        break;
                    }

                    Object = StageData.EventObject_S.Random();
                    if (Object.Rare && TempRareEventS >= 1)
                    {
                        TempRareEventS--;
                        break;
                    }else if(!Object.Rare)
                    {
                        break;
                    }
                }
            }
            // Large events get a solid collider. The stage's FixedObject is tried first while its
            // key is not "null" and it has not been placed on this map, otherwise a random
            // EventObject_L entry. Any key already placed on this map or stored in the save's
            // RareEventLList is rejected and drawn again.
            if (hexmap.EventTileList[i].Info.Type is TileTypes.BlockEvent)
            {
                hexmap.EventTileList[i].HexTileComponent.PosEnter.isTrigger = false;
                while (true)
                {
                    if (StageData.FixedObject!=null 
                        && StageData.FixedObject.Key != "null"
                        && Backup.Find(a => a == StageData.FixedObject.Key) == null)
                    {
                        Object = StageData.FixedObject;
                    }
                    else
                    {
                        Object = StageData.EventObject_L.Random();
                    }
                    var True = false;
                    foreach (string S in Backup)
                    {
                        if(S == Object.Key)
                        {
                            True = true;
                        }
                    }
                    foreach (string S in PlayData.TSavedata.RareEventLList)
                    {
                        if (S == Object.Key)
                        {
                            True = true;
                        }
                    }
                    // Accepted rare large objects go into the save's RareEventLList, which keeps
                    // them out of later stages in the run; non-rare ones go only into Backup,
                    // which blocks repeats on this map alone.
                    if (Object.Rare && TempRareEventL >= 1 && !True)
                    {
                        TempRareEventL--;
                        PlayData.TSavedata.RareEventLList.Add( Object.Key);
                        break;
                    }else if(!Object.Rare && !True)
                    {
                        Backup.Add(Object.Key);
                        break;
                    }
                }
            }
            // Iso tiles under blocking, item and store tiles are marked NoDeco so the
            // wall-decoration pass leaves them bare.
            if (hexmap.EventTileList[i].Info.Type is TileTypes.BlockEvent || hexmap.EventTileList[i].Info.Type is TileTypes.ItemEvent || hexmap.EventTileList[i].Info.Type is TileTypes.Store)
            {
                foreach (MapTile_Iso isotile in hexmap.EventTileList[i].MyTiles)
                {
                    isotile.NoDeco = true;
                }

            }
            // MiniBoss is excluded here and gets its own object in the else branch. A plain boss
            // tile on the tutorial stage receives no mansion object.
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Boss && !(hexmap.EventTileList[i].Info.Type is TileTypes.MiniBoss))
            {
                if (StageData.Key != GDEItemKeys.Stage_StageDemo_Tutorial)
                {
                    Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_F1_Mansion);
                }
            }
            else if (hexmap.EventTileList[i].Info.Type is TileTypes.MiniBoss)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_MiniBossObject);
            }
            // These type checks come after the random picks, so a fixed object for the tile's type
            // replaces whatever was chosen above.
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Start)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_StartDoor);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.LightTile)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_HorrorCare);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Objective)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Objective);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Tutorial_PartyAdd)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Tutorial_PartyAdd);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.DemoEvent_Door)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Demo_Door);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Demo_Camp)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Tutorial_Camp);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.ItemEvent)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_AncientChest);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.TeleportTile)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_WarpPortal);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Demo_TutorialEnd)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Tutorial_EndWarp);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Store)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_O_L_F_FieldStore);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.Camp)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_Campfire);
            }
            if (hexmap.EventTileList[i].Info.Type is TileTypes.ChainEvent)
            {
                Object = new GDEFieldObjectData(GDEItemKeys.FieldObject_O_L_ChainObject);
            }
            // Tiles that end with no object spawn nothing. Stage numbers 2 and 3 use Object2 and
            // stage 4 uses Object3 when those variants exist; every other case uses Object.
            if(Object!=null)
            {
                GameObject Temp = null;

				//2스테이지 전용 오브젝트

                if (PlayData.TSavedata.StageNum == 2|| PlayData.TSavedata.StageNum == 3)
                {
					if (Object.Object2 != null)
					{
						Temp = Instantiate(Object.Object2, hexmap.EventTileList[i].TileObject.transform.position, Quaternion.identity);
					}
					else
					{
						Temp = Instantiate(Object.Object, hexmap.EventTileList[i].TileObject.transform.position, Quaternion.identity);
					}
				}
                else if (PlayData.TSavedata.StageNum == 4)
                {
					if (Object.Object3 != null)
					{
						Temp = Instantiate(Object.Object3, hexmap.EventTileList[i].TileObject.transform.position, Quaternion.identity);
					}
					else
					{
						Temp = Instantiate(Object.Object, hexmap.EventTileList[i].TileObject.transform.position, Quaternion.identity);
					}
				}
                else
                {
                    Temp = Instantiate(Object.Object, hexmap.EventTileList[i].TileObject.transform.position, Quaternion.identity);
                }
                Temp.transform.SetParent(hexmap.EventTileList[i].HexTileComponent.transform);
                // A chain object links the event objects of its first two MainEvOb tiles; any
                // exception from that lookup or from Init is swallowed, and the chain object is
                // left uninitialised.
                if (hexmap.EventTileList[i].Info.Type is TileTypes.ChainEvent)
                {

                    var Temp2 = hexmap.EventTileList[i].Info.Type as TileTypes.ChainEvent;
                    try
                    {
                        Temp.GetComponent<ChainObject>().Init(Temp2.MainEvOb[0].TileEventObject, Temp2.MainEvOb[1].TileEventObject);

                    }
                    catch {

                    }

                }
                else if(!(Temp.GetComponent<EventObject>() == null))
                {
                    // The tile keeps a reference to its EventObject, which the monster-count pass
                    // below, Purfication and the curse pass read.
                    Temp.GetComponent<EventObject>().Init(Object, hexmap.EventTileList[i]);
                    hexmap.EventTileList[i].TileEventObject = Temp.GetComponent<EventObject>();
                    // On Stage4, large events that have a MainChain become monster events with
                    // ghost effects, unless the tile already has an effect.
                    if (hexmap.StageData.Key == GDEItemKeys.Stage_Stage4 && hexmap.EventTileList[i].Info.Type is TileTypes.BlockEvent && hexmap.EventTileList[i].TileEventObject.MainChain!=null)
                    {
                        if(hexmap.EventTileList[i].MonsterEffect == null)
                        {
                            hexmap.EventTileList[i].TileEventObject.MonsterInit();
                            MonsterTileEffect(hexmap.EventTileList[i]);
                        }
                    }
                    else if (hexmap.EventTileList[i].Info.Type is TileTypes.ItemEvent)
                    {
                        // An item event flagged ForceEnemy becomes a monster event when it has
                        // none yet, and uses the tile's fixed queue if one is set.
                        var IEventOb = hexmap.EventTileList[i].Info.Type as TileTypes.ItemEvent;
                        if (IEventOb.ForceEnemy && Temp.GetComponent<EventObject>().MonsterEvent == null)
                        {
                            Temp.GetComponent<EventObject>().MonsterInit();
                            if (IEventOb.Queue != null)
                            {
                                Temp.GetComponent<EventObject>().MonsterEvent.Queue = IEventOb.Queue;
                            }
                        }
                    }
                }
            }
        }

        // Counts spawned event objects whose data allows a monster; OpenCount is the smaller of
        // that count and the stage's Event_EnemyNum.
        int ListCount = 0;
        foreach (MapTile One in hexmap.EventTileList)
        {
            if (One.TileEventObject != null)
            {
                if (One.TileEventObject.ObjectData != null && One.TileEventObject.ObjectData.Monster)
                {
                    ListCount ++;
                }
            }
        }
        int OpenCount;
        if (ListCount <= hexmap.StageData.Event_EnemyNum)
        {
            OpenCount = ListCount;
        }
        else
        {
            OpenCount = hexmap.StageData.Event_EnemyNum;
        }
        // Candidates are gathered in EventTileList order; objects already turned into monsters
        // above stay in the list.
        List<EventObject> TempList = new List<EventObject>();
        foreach (MapTile One in hexmap.EventTileList)
        {
            if (One.TileEventObject != null)
            {
                if (One.TileEventObject.ObjectData != null && One.TileEventObject.ObjectData.Monster)
                {
                    TempList.Add(One.TileEventObject);
                }
            }
        }
        // Turns OpenCount random candidates into monsters. Drawing one that is already a monster
        // undoes the step with i-- and draws again. Example: 5 candidates, Event_EnemyNum 3 and no
        // earlier monsters gives 3 distinct monster events.
        for (int i = 0; i < OpenCount; i ++)
        {
            var RandEvent = TempList.Random();
            if (!RandEvent.Monster)
            {
                RandEvent.MonsterInit();
                if (RandEvent.Monster)
                {
                    MonsterTileEffect(RandEvent.Tile);
                }
            }
            else
            {
                i--;
            }
        }

        // On difficulty 2 at most one enemy is cursed: the first Monster tile in EventTileList if
        // the stage curses normal enemies, otherwise the first monster event object. If the stage
        // flags normal enemies but has no Monster tile, no event enemy is cursed instead.
        if (hexmap.StageData.Cursed_NomalEnemy == true&& SaveManager.Difficalty == 2)
        {
            foreach (MapTile One in hexmap.EventTileList)
            {
                if (One.Info.Type is TileTypes.Monster)
                {
                    One.Info.Cursed = true;
                    break;

                }
            }

        }
        else if(hexmap.StageData.Cursed_EventEnemy == true && SaveManager.Difficalty == 2)
        {
            foreach (MapTile One in hexmap.EventTileList)
            {
                if (One.TileEventObject !=  null)
                {
                    if (One.TileEventObject.ObjectData != null && One.TileEventObject.Monster)
                    {
                        One.Info.Cursed = true;
                        break;
                    }
                }
            }
        }


        // Decoration pass over iso tiles not marked NoDeco. Wall tiles may get a big block (always
        // for SuperBlock, otherwise a RandomPer(100, 35) roll) or a tall block. Passable tiles may
        // get a small passable object after a RandomPer(100, 5) roll.
        for (int x = 0; x < Map.Size.x; x++)
        {
            for (int y = 0; y < Map.Size.y; y++)
            {
                if (!Map.MapObject[x, y].NoDeco)
                {
                    if (Map.MapObject[x, y].Info.Type.Wall)
                    {
                        bool BigBlock = false;
                        bool HighBlock = false;
                        if (Map.MapObject[x, y].SuperBlock)
                        {
                            BigBlock = true;
                        }
                        else if (Misc.RandomPer(100,35))
                        {
                            BigBlock = true;
                        }
                        // A tall block needs a big block, a RandomPer(100, 15) roll and walls to
                        // the north of this tile and of the next three tiles in the column. The
                        // check stops early at a neighbour with no map, and the last step is a
                        // RandomPer(100, 80) roll.
                        if (Misc.RandomPer(100, 15) && BigBlock)
                        {
                            bool Bool = true;
                            for (int i = 0; i < 4; i++)
                            {
                                var Tempn = Map.MapObject[x, y + i].NeighborTile(Direction.North);
                                if(Tempn.MyMap == null)
                                {
                                    break;
                                }
                                if (Tempn.MyMap != null && !Tempn.Info.Type.Wall)
                                {
                                    Bool = false;
                                    break;
                                }
                            }
                            if(Bool && Misc.RandomPer(100, 80))
                            {
                                HighBlock = true;
                            }
                        }
                        if (BigBlock || HighBlock)
                        {
                            // The block is stored as DecoObject, which the BlockOption pass below
                            // reads.
                            var Temp = Instantiate(BlockObjectPrefab, Map.MapObject[x, y].TileObject.transform);
                            Map.MapObject[x, y].DecoObject = Temp;

                            if (BigBlock)
                            {
                                // Edge tiles have a RandomPer(100, 25) chance of a low block.
                                // Every listed direction sets flipflag, which stops RandObject
                                // from flipping at random, and the NorthEast, East and SouthWest
                                // directions also mirror the sprite.
                                if (Map.MapObject[x, y].Edge && Misc.RandomPer(100, 25))
                                {
                                    Temp.GetComponent<SpriteRenderer>().sprite = Tileset.BlockObject_Low.Random();
                                    switch (Map.MapObject[x, y].BlockDirection)
                                    {
                                        case Direction.SouthEast:
                                        case Direction.West:
                                        case Direction.NorthWest:
                                            Map.MapObject[x, y].flipflag = true;
                                            break;
                                        case Direction.NorthEast:
                                        case Direction.East:
                                        case Direction.SouthWest:
                                            Temp.GetComponent<SpriteRenderer>().flipX = true;
                                            Map.MapObject[x, y].flipflag = true;

                                            break;
                                    }
                                }
                                else
                                {
                                    Temp.GetComponent<SpriteRenderer>().sprite = Tileset.BlockObject.Random();
                                }
                            }
                            // A tall block's sprite replaces the big block sprite chosen above.
                            if (HighBlock)
                            {
                                Temp.GetComponent<SpriteRenderer>().sprite = Tileset.TopBlock.Random();
                            }
                            RandObject(Temp, Tileset, Map.MapObject[x, y]);
                        }
                        else if(WreathBool && Map.MapObject[x, y].MainHexTile!=null &&Map.MapObject[x, y].MainHexTile.Info.Type is TileTypes.HiddenWall && FlowerCount != 0)
                        {
                            // Flowers use wall iso tiles that got no block and belong to a
                            // hidden-wall hex; FlowerCount caps them at 5 per map.
                            var Temp = Instantiate(BlockObjectPrefab, Map.MapObject[x, y].TileObject.transform);
                            Temp.GetComponent<SpriteRenderer>().sprite = Tileset.Flower;
                            FlowerCount--;
                            RandObject(Temp, Tileset, Map.MapObject[x, y]);

                        }
                        // Wall iso tiles with a SuperBlock or big block get their polygon collider
                        // enabled; wall tiles without one leave it as it was.
                        if (Map.MapObject[x, y].SuperBlock || BigBlock)
                        {
                            Map.MapObject[x, y].TileComponent.GetComponent<PolygonCollider2D>().enabled = true;
                        }
                    }
                    else if (Misc.RandomPer(100, 5))
                    {
                        var Temp = Instantiate(BlockObjectPrefab, Map.MapObject[x, y].TileObject.transform);
                        Temp.GetComponent<SpriteRenderer>().sprite = Tileset.PassObject.Random();

                        RandObject(Temp, Tileset, Map.MapObject[x, y]);
                    }

                }
            }
        }
        // Spreads BlockOption sprites. Each block not yet processed whose sprite is in BlockOption
        // passes a RandomPer(100, 40) roll, then for each of the 8 directions 0 to 7 a
        // RandomPer(100, 15) roll copies the sprite onto that neighbour's block. Copied neighbours
        // are marked processed, so they do not spread further when the scan reaches them.
        for (int x = 0; x < Map.Size.x; x++)
        {
            for (int y = 0; y < Map.Size.y; y++)
            {
                if(Map.MapObject[x, y].DecoObject!=null)
                {
                    if(!Map.MapObject[x,y].BlockOptionflag)
                    {
                        Map.MapObject[x, y].BlockOptionflag = true;
                        foreach(Sprite sp in Tileset.BlockOption)
                        {
                            if(Map.MapObject[x,y].DecoObject.GetComponent<SpriteRenderer>().sprite ==sp && Misc.RandomPer(100, 40))
                            {
                                for (int i = 0; i < 8; i ++)
                                {
                                    if(Misc.RandomPer(100, 15))
                                    {
                                        var Tempn = Map.MapObject[x, y].NeighborTile((Direction)i);
                                        if (Tempn.DecoObject != null)
                                        {
                                            Tempn.BlockOptionflag = true;
                                            Tempn.DecoObject.GetComponent<SpriteRenderer>().sprite = sp;
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
        // Half of the passable hex tiles get a faint ground decoration at alpha 0.3. It sits on
        // the matching iso tile shifted 4 right plus up to 1 unit of random jitter, and its scale
        // grows by 0.85 to 1.4 on each axis. Monster hex tiles also get their ghost effect here.
        for (int x = 0; x < hexmap.Size.x; x++)
        {
            for (int y = 0; y < hexmap.Size.y; y++)
            {
                if (!hexmap.MapObject[x, y].Info.Type.Wall)
                {
                    if (Misc.RandomPer(100, 50))
                    {
                        var Temp = Instantiate(TileDecoPrefab, hexmap.MapObject[x, y].TileObject.transform);
                        Temp.GetComponent<SpriteRenderer>().sprite = Tileset.TileDeco.Random();
                        if (Misc.RandomPer(100, 50))
                        {
                            Temp.GetComponent<SpriteRenderer>().material = DecoWhite;
                        }
                        Temp.transform.position = Map.HexPosToIso(new Vector2(x, y)).TileObject.transform.position;
                        Temp.transform.position += new Vector3(4, 0);
                        Temp.transform.position += new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
                        Temp.transform.localScale += new Vector3(UnityEngine.Random.Range(0.85f, 1.4f), UnityEngine.Random.Range(0.85f, 1.4f));
                        if (Misc.RandomPer(100, 50))
                        {
                            Temp.GetComponent<SpriteRenderer>().flipY = true;
                        }
                        if (Misc.RandomPer(100, 50))
                        {
                            Temp.GetComponent<SpriteRenderer>().flipX = true;
                        }
                        Temp.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.3f);

                    }
                }
                if (hexmap.MapObject[x, y].Info.Type is TileTypes.Monster)
                {
                    MonsterTileEffect(hexmap.MapObject[x, y]);
                }
            }
        }
        // The stage effect's StageMapChange is copied onto the root, but FieldSystem.NowMap is
        // pointed at the component on the effect instance itself.
        StageEffect = Instantiate(StageData.StageEffect, StageMapObject.transform);
        StageEffect.GetComponent<FieldEffect>().EffectSet();
        StageEffect.transform.localPosition = Vector3.zero;
        Misc.CopyComponent(StageEffect.GetComponent<StageMapChange>(), StageMapObject);
        hexmap.Set();
        FieldSystem.instance.NowMap = StageEffect.GetComponent<StageMapChange>();
        FieldSystem.instance.NowMap.MapSound();
        FieldSystem.instance.NowMap.MapName = "stage";
        // Goal tile is the first Boss-type tile, and a Demo_TutorialEnd tile replaces it when one
        // exists; LateUpdate aims the light at it.
        BossTile = hexmap.EventTileList.Find(map => map.Info.Type is TileTypes.Boss);
        if(hexmap.EventTileList.Find(map => map.Info.Type is TileTypes.Demo_TutorialEnd) != null)
        {
            BossTile = hexmap.EventTileList.Find(map => map.Info.Type is TileTypes.Demo_TutorialEnd);
        }
    }

    /// <summary>
    /// Builds a MonsterEffect group under the tile: one ghost particle plus 4 ghost sprites on 4
    /// distinct random iso tiles of the hex tile. The first two sprites sort on Shadow and the last
    /// two on Fog. The draw loop needs at least four iso tiles under the tile to finish; the group
    /// is stored on the tile and also returned.
    /// </summary>
    public GameObject MonsterTileEffect(MapTile maptile)
    {
        var Tileset = StageData.Tile_Iso.GetComponent<StageIsoTile>();

        List<MapTile_Iso> Temps = new List<MapTile_Iso>();
        var EffectGroup = new GameObject("MonsterEffect");
        EffectGroup.transform.SetParent(maptile.TileObject.transform);
        maptile.MonsterEffect = EffectGroup;
        var Temp = Instantiate(Tileset.GhostParticle, EffectGroup.transform);
        Temp.transform.position = maptile.TileObject.transform.position;
        for (int i = 0; i < 4; i++)
        {
            var TempB = Instantiate(TileDecoPrefab, EffectGroup.transform);
            var TempSpriteRender = TempB.GetComponent<SpriteRenderer>();
            TempSpriteRender.sprite = Tileset.GhostDeco.Random();
            TempSpriteRender.sortingLayerName = "Shadow";
            if (i > 1)
            {
                TempSpriteRender.sortingLayerName = "Fog";
            }
            MapTile_Iso tileout;
            // Draws again until it hits an iso tile not used yet, so no two ghost sprites share a
            // tile.
            while (true)
            {
                tileout = maptile.MyTiles.Random();
                bool True = false;
                foreach (MapTile_Iso King in Temps)
                {
                    if (tileout == King)
                    {
                        True = true;
                    }
                }
                if (!True)
                {
                    Temps.Add(tileout);
                    break;
                }
            }

            TempB.transform.position = tileout.TileObject.transform.position;
            TempB.transform.position += new Vector3(0, 0);
            TempB.transform.position += new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
            TempB.transform.localScale += new Vector3(UnityEngine.Random.Range(0.85f, 1.3f), UnityEngine.Random.Range(0.85f, 1.3f));
            TempSpriteRender.material = spritemat;
            if (Misc.RandomPer(100, 50))
            {
                TempSpriteRender.flipY = true;
            }
            if (Misc.RandomPer(100, 50))
            {
                TempSpriteRender.flipX = true;
            }
            // Sprites are tinted black first and then given a random alpha between 0.5 and 1.
            TempSpriteRender.color = Color.black;
            TempSpriteRender.color = new Color(TempSpriteRender.color.r, TempSpriteRender.color.g, TempSpriteRender.color.b, Random.Range(0.5f, 1));
        }
        return EffectGroup;
    }
    /// <summary>
    /// Randomises a block or decoration sprite. Unless flipflag is set it mirrors half the time.
    /// Sprites not in BlockNonRand get up to 0.2 of vertical jitter and a 0.9 to 1.1 scale per
    /// axis. TileOption sprites sort on the Block layer, and skew sprites start their animation at
    /// a random point.
    /// </summary>
    public void RandObject(GameObject Temp,StageIsoTile IsoTileset, MapTile_Iso tileiso)
    {
        if (!tileiso.flipflag && Random.Range(0, 2) == 0)
        {
            Temp.GetComponent<SpriteRenderer>().flipX = true;
        }
        // Local position is reset before jitter is added, so the jitter is relative to the parent
        // tile.
        Temp.transform.localPosition = new Vector3(0, 0, 0);
        bool True = false;
        for (int i = 0; i < IsoTileset.BlockNonRand.Count; i++)
        {
            if (IsoTileset.BlockNonRand[i] ==Temp.GetComponent<SpriteRenderer>().sprite)
            {
                True = true;
            }
        }
        if (!True)
        {
            var HightPer = Random.Range(-0.2f, 0.2f);
            Temp.transform.localPosition += new Vector3(0, HightPer);
            // Scale z is set to 0 here.
            Temp.transform.localScale = new Vector3(Random.Range(0.9f, 1.1f), Random.Range(0.9f, 1.1f), 0);
        }
        for (int i = 0; i < IsoTileset.TileOption.Count; i++)
        {
            if (IsoTileset.TileOption[i] ==Temp.GetComponent<SpriteRenderer>().sprite)
            {
                Temp.GetComponent<SpriteRenderer>().sortingLayerName = "Block";
            }
        }
        var Bool = true;
        for (int i = 0; i < IsoTileset.StrongSkew.Count; i++)
        {
            if (IsoTileset.StrongSkew[i] == Temp.GetComponent<SpriteRenderer>().sprite)
            {
                Temp.GetComponent<Animator>().Play("StrongSkew", 0, Random.Range(0f, 1f));
                Bool = false;
            }
        }
        for (int i = 0; i < IsoTileset.WeekSkew.Count; i++)
        {
            if (IsoTileset.WeekSkew[i] == Temp.GetComponent<SpriteRenderer>().sprite)
            {
                Temp.GetComponent<Animator>().Play("WeekSkew", 0, Random.Range(0f, 1f));
                Bool = false;
            }
        }
        // Sprites in neither skew list lose their SkewController component.
        if(Bool)
        {
            Destroy(Temp.GetComponent<SkewController>());
        }

    }

    /// <summary>
    /// Full stage setup in order: load data, generate the hex map, take the field enemy pool, build
    /// the iso map from the hex map and spawn everything, reset the boss and objective state, then
    /// StageStart. Objectives are reset after spawning; outside the tutorial the target is 0, so
    /// only the boss matters.
    /// </summary>
    public void StageInit(string StageKey)
    {
        StageData = new GDEStageData(StageKey);
        Map = GetComponent<HexGenerator>().GeneratorMap(StageData);
        EnemyQueue = StageData.FieldEnemy;
        InstantiateIsometric(IsoMap.HexToIso(Map), Map);
        ClearBoss  = false;
        _MaxObjecive = 0;
        if (StageKey == GDEItemKeys.Stage_StageDemo_Tutorial)
        {
            _MaxObjecive = 1;
        }
        GetObjective = 0;
        StageStart();
    }
    /// <summary>
    /// Stage intro: hides the player, pulls the camera back 5 on z, starts the stage music and
    /// reveals rings 0 to 3 around the start tile at 0.3 second steps. It then shakes the camera,
    /// plays dust and teleport effects, shows the player and runs the first sight update.
    /// StageStart launches it, except on camp and tutorial stages.
    /// </summary>
    public IEnumerator StartAni()
    {
        FieldSystem.instance.Playercontrol.Spinedata.gameObject.SetActive(false);
        playerstop.enabled = true;
        yield return new WaitForSeconds(0.5f);

        FieldSystem.instance.MainCamera.transform.position = new Vector3(FieldSystem.instance.MainCamera.transform.position.x, FieldSystem.instance.MainCamera.transform.position.y, FieldSystem.instance.MainCamera.transform.position.z - 5);
        FieldSystem.instance.MainCamSmooth.smoothtime = 1f;
        UIManager.inst.FadePlayerstop.enabled = true;
        FieldSystem.instance.MapCamUpdateStop = false;

        yield return new WaitForSeconds(0.5f);
        MasterAudio.StopBus("FieldBGM");
        MasterAudio.StopBus("BattleBGM");
        // Field and battle tracks start together; the battle bus is set to volume 0 and the field
        // bus fades in. Stage numbers outside 0 to 5 start no track after both buses were stopped.
        if (PlayData.TSavedata.StageNum ==0)
        {
            MasterAudio.PlaySound("CA_Field01_2");
            MasterAudio.PlaySound("CA_Battle01");
        }else if (PlayData.TSavedata.StageNum == 1)
        {
            MasterAudio.PlaySound("CA_Field_1_2");
            MasterAudio.PlaySound("CA_Battle_1_2");
        }
        else if (PlayData.TSavedata.StageNum == 2)
        {
            MasterAudio.PlaySound("2st_field_loop");
            MasterAudio.PlaySound("2st_battle_loop");
        }
        else if (PlayData.TSavedata.StageNum == 3)
        {
            MasterAudio.PlaySound("CA_Field_2_2");
            MasterAudio.PlaySound("CA_Battle_2_2");
        }
        else if (PlayData.TSavedata.StageNum == 4)
        {
            MasterAudio.PlaySound("CA_Field03");
            MasterAudio.PlaySound("CA_Battle03");
        }
        else if (PlayData.TSavedata.StageNum == 5)
        {
            MasterAudio.PlaySound("CA_Field_4");
            MasterAudio.PlaySound("CA_Battle_4");
        }

        MasterAudio.SetBusVolumeByName("BattleBGM", 0);
        MasterAudio.FadeBusToVolume("FieldBGM", 1, 1);
        List<Vector2> Range = new List<Vector2>();
        MapTile Main = null;
        // Ring centre is the first Start or DemoEvent_Start tile in EventTileList.
        for (int i = 0; i < Map.EventTileList.Count; i++)
        {
            if (Map.EventTileList[i].Info.Type is TileTypes.Start || Map.EventTileList[i].Info.Type is TileTypes.DemoEvent_Start)
            {
                Main = Map.EventTileList[i];
                break;
            }
        }
        Range = MapTile.MapRange(Main.Pos, 0, Map.Size);
        foreach (Vector2 one in Range )
        {
            // Tiles already switched on are skipped, so the on-animation plays only once for each
            // tile.
            if (!Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.On)
            {
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.enabled = true;
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.Play("TileAniOn");
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.SightOn();
            }
        }
        yield return new WaitForSeconds(0.3f);
        Range = MapTile.MapRange(Main.Pos, 1, Map.Size);
        foreach (Vector2 one in Range)
        {
            if (!Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.On)
            {
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.enabled = true;
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.Play("TileAniOn");
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.SightOn();
            }
        }
        yield return new WaitForSeconds(0.3f);
        Range = MapTile.MapRange(Main.Pos, 2, Map.Size);
        foreach (Vector2 one in Range)
        {
            // In rings 2 and 3, tiles in column 0 or row 0 are not revealed.
            if (one.x > 0 && one.y > 0 && !Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.On)
            {
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.enabled = true;
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.Play("TileAniOn");
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.SightOn();
            }
        }
        yield return new WaitForSeconds(0.3f);
        Range = MapTile.MapRange(Main.Pos, 3, Map.Size);
        foreach (Vector2 one in Range)
        {
            if ( one.x > 0 && one.y > 0 && Map.MapObject[(int)one.x, (int)one.y]!= null && !Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.On)
            {
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.enabled = true;
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.Ani.Play("TileAniOn");
                Map.MapObject[(int)one.x, (int)one.y].HexTileComponent.SightOn();
            }
        }
        yield return new WaitForSeconds(0.3f);

        FieldSystem.instance.MainCamSmooth.smoothtime = 0.2f;
        yield return new WaitForSeconds(0.6f);
        FieldSystem.instance.MainCamSmooth.enabled = false;
        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(7, 7, 50);
        // Dust is spawned at the player and then moved under the stage root, so it stays where it
        // appeared instead of following the player; the offset is applied after reparenting.
        GameObject Temps = Instantiate(BeforeDust, Player.transform);
        Temps.transform.SetParent(StageMapObject.transform);
        Temps.transform.localPosition += new Vector3(0, -0.6f);
        yield return new WaitForSeconds(0.8f);
        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(40, 30, 10);
        GameObject Temp = Instantiate(StageStartTeleportEffect, Player.transform);
        Temp.transform.SetParent(StageMapObject.transform);
        Temp.transform.localPosition += new Vector3(0, -0.6f);

        yield return new WaitForSeconds(0.2f);
        FieldSystem.instance.Playercontrol.Spinedata.gameObject.SetActive(true);
        // Reveal from PlayerPos comes only after the player is visible again.
        SightView(PlayerPos);

        // Fast mode also reveals every cell within 30 hexes whose in-game A* path has at most 30
        // steps, and marks them as fully seen on the minimap.
        if (SaveManager.NowData.GameOptions.FastMode)
        {
            List<Vector2> Temps2 = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 30, Map.Size);
            foreach (Vector2 vector2 in Temps2)
            {
                SightAstar.Start(PlayerPos, vector2, Map.MapObject);
                SightAstar.InGameSight = true;
                SightAstar.Update(Map.MapObject);
                // NowNode.Count() - 1 is the path length in steps, since the node list includes
                // the starting cell.
                if (SightAstar.NowNode != null && SightAstar.NowNode.Count() - 1 <= 30)
                {
                    Map.MapObject[(int)vector2.x, (int)vector2.y].HexTileComponent.SightOn();
                    if (FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y] != null)
                    {
                        FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y].SightUpdate(true);
                    }
                }
            }
        }

        FieldSystem.instance.MainCamSmooth.smoothtime = 0.2f;
        playerstop.enabled = false;
        FieldSystem.instance.MainCamSmooth.enabled = true;

        // Only these five stage keys show a title; Rebind resets the animator so the name
        // animation plays again from its start.
        if (StageData.Key == GDEItemKeys.Stage_Stage1_1)
        {
            MainStageTitleText.text = I2.Loc.ScriptLocalization.UI_Field_StageName._1;
            MainStageTitleAni.Rebind();
            MainStageTitleAni.Play("PlayNameAni");
        }
        if (StageData.Key == GDEItemKeys.Stage_Stage1_2)
        {
            MainStageTitleText.text = I2.Loc.ScriptLocalization.UI_Field_StageName._1+" 2";
            MainStageTitleAni.Rebind();
            MainStageTitleAni.Play("PlayNameAni");
        }
        if (StageData.Key == GDEItemKeys.Stage_Stage2_1)
        {

            MainStageTitleText.text = I2.Loc.ScriptLocalization.UI_Field_StageName._2;
            MainStageTitleAni.Rebind();
            MainStageTitleAni.Play("PlayNameAni");
        }
        if (StageData.Key == GDEItemKeys.Stage_Stage2_2)
        {
            
            MainStageTitleText.text = I2.Loc.ScriptLocalization.UI_Field_StageName._2 + " 2";
            MainStageTitleAni.Rebind();
            MainStageTitleAni.Play("PlayNameAni");
        }
        if (StageData.Key == GDEItemKeys.Stage_Stage3)
        {
            
            MainStageTitleText.text = I2.Loc.ScriptLocalization.UI_Field_StageName._3;
            MainStageTitleAni.Rebind();
            MainStageTitleAni.Play("PlayNameAni");
        }



        yield return null;
    }
    /// <summary>
    /// Places the player on the first start tile and puts the main camera 25 units behind it. It
    /// sets sight to 3 and builds the minimap. Camp and tutorial stages skip StartAni and instead
    /// unload unused assets and run a garbage collection.
    /// </summary>
    public void StageStart()
    {
        PlayData.TSavedata.Ark_SkillChanged = false;
        for (int i = 0; i < Map.EventTileList.Count; i++)
        {
            if (Map.EventTileList[i].Info.Type is TileTypes.Start || Map.EventTileList[i].Info.Type is TileTypes.DemoEvent_Start)
            {
                PlayerPos = Map.EventTileList[i].Info.Pos;
                Player.transform.position = Map.EventTileList[i].HexTileComponent.transform.position;
                Vector3 _position = Player.transform.position - new Vector3(0, 0, 25);
                if (Camera.main != null)
                {
                    Camera.main.transform.position = _position;
                }
                PlayerSight = 3;
                FieldSystem.instance.MiniMap.init(Map);
                if (StageData.Key != GDEItemKeys.Stage_StageDemo_Tutorial && StageData.Key != GDEItemKeys.Stage_Stage_Camp && StageData.Key != GDEItemKeys.Stage_Stage2_Camp && StageData.Key != GDEItemKeys.Stage_Stage3_Camp && StageData.Key != GDEItemKeys.Stage_Stage4_Camp)
                {
                    StartCoroutine(StartAni());
                }
                else
                {
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                }

                // The demo start reveals the whole map and builds the minimap again after
                // revealing it.
                if (Map.EventTileList[i].Info.Type is TileTypes.DemoEvent_Start)
                {
                    for (int x = 0; x < Map.MapObject.GetLength(0); x++)
                    {
                        for (int y = 0; y < Map.MapObject.GetLength(1); y++)
                        {
                            Map.MapObject[x, y].HexTileComponent.SightOn();
                        }
                    }
                    FieldSystem.instance.MiniMap.init(Map);
                }
                break;
            }
        }
        // Runs even when no start tile was found.
        FieldSystem.instance.PartyWindowInit();
        UIManager.inst.TimeMoney.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reveals cells around Pos. A cell whose in-game A* path has at most PlayerSight steps is
    /// revealed; on the minimap it is bright when its node count is at most PlayerSight, one step
    /// short of the limit, and dim otherwise. Example with PlayerSight 3: a 3-node path is bright,
    /// a 4-node path is revealed but dim.
    /// </summary>
    public void SightView(Vector2 Pos)
    {
        Map.MapObject[(int)Pos.x, (int)Pos.y].HexTileComponent.SightOn();
        List<Vector2> Temps = MapTile.MapRange(MapTile.VecToCube(Pos), PlayerSight, Map.Size);
        foreach (Vector2 vector2 in Temps)
        {
            SightAstar.Start(Pos,vector2, Map.MapObject);
            SightAstar.HiddenWall = true;
            SightAstar.InGameSight = true;
            SightAstar.Update(Map.MapObject);
            if (SightAstar.NowNode != null && SightAstar.NowNode.Count() - 1 <= PlayerSight)
            {
                Map.MapObject[(int)vector2.x, (int)vector2.y].HexTileComponent.SightOn();
                if (FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y] != null)
                {
                    if (SightAstar.NowNode.Count() <= PlayerSight)
                    {
                        FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y].SightUpdate(true);
                    }
                    else
                    {
                        FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y].SightUpdate(false);
                    }
                }
            }
            else if (!(Map.MapObject[(int)vector2.x, (int)vector2.y].Info.Type is TileTypes.Block))
            {
                SightAstar.Start(Pos, vector2, Map.MapObject);
                SightAstar.HiddenWall = true;
                SightAstar.InGameSight = false;
                SightAstar.Update(Map.MapObject);
                if (SightAstar.NowNode != null && SightAstar.NowNode.Count() - 1 <= PlayerSight)
                {
                    Map.MapObject[(int)vector2.x, (int)vector2.y].HexTileComponent.SightOn();
                    if (FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y] != null)
                    {
                        FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y].SightUpdate(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Opens hidden walls among event tiles within 2 hexes of the player, then calls SightView
    /// again because opened walls can widen the view.
    /// </summary>
    public void FindHiddenWall()
    {
        List<Vector2> Temps = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 2, Map.Size);
        foreach (Vector2 vector2 in Temps)
        {
            for (int i = 0; i < Map.EventTileList.Count;i ++)
            {
                if (Map.EventTileList[i].Info.Type is TileTypes.HiddenWall && Map.EventTileList[i].Pos == vector2)
                {
                    Map.EventTileList[i].HexTileComponent.HiddenWallOpen();
                }
            }
        }
        SightView(PlayerPos);
    }
    /// <summary>
    /// Clears enemies within radius 1 of the player. A Monster tile becomes a road through
    /// MonsterTileDelete, and a block or item event holding a monster ends its monster event. Each
    /// clearing adds one battle reward, and all rewards are granted in one call only if any were
    /// earned.
    /// </summary>
    public void Purfication()
    {
        List<Vector2> Temps = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 1, Map.Size);
        List<ItemBase> OutList = new List<ItemBase>();
        foreach (Vector2 one in Temps)
        { 
            for (int i = 0; i < Map.EventTileList.Count; i++)
            {
                if (Map.EventTileList[i].Info.Type is TileTypes.Monster && Map.EventTileList[i].Pos == one)
                {
                    Map.MapObject[(int)one.x, (int)one.y].Info.Type = new TileTypes.Road();
                    MonsterTileDelete(Map.EventTileList[i].Pos);

                    OutList.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Battle, false,true));

                    // Stops at the first match for each position, so each cell yields at most one
                    // reward.
                    break;
                }
                else if (Map.EventTileList[i].TileEventObject != null && Map.EventTileList[i].Pos == one)
                {
                    if (Map.EventTileList[i].Info.Type is TileTypes.BlockEvent || Map.EventTileList[i].Info.Type is TileTypes.ItemEvent)
                    {
                        if (Map.EventTileList[i].TileEventObject.Monster)
                        {
                            Map.EventTileList[i].TileEventObject.MonsterEvent.MonsterEnd();
                            OutList.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Battle, false,true));
                            break;
                        }
                    }
                }
            }
        }
        if(OutList.Count != 0)
        {
            InventoryManager.Reward(OutList);
        }
    }
    /// <summary>
    /// With fasttrip set, every cell is revealed. Otherwise cells stay hidden, but hidden walls are
    /// flagged visible and the minimap updates with its second argument true. Minimap entries
    /// without a tile are skipped.
    /// </summary>
    public void Fogout(bool fasttrip)
    {
        for (int x = 0; x < Map.MapObject.GetLength(0); x++)
        {
            for (int y = 0; y < Map.MapObject.GetLength(1); y++)
            {
                if(fasttrip)
                {
                    Map.MapObject[x, y].HexTileComponent.SightOn();
                }
                else if(Map.MapObject[x, y].Info.Type is TileTypes.HiddenWall)
                {
                    (Map.MapObject[x, y].Info.Type as TileTypes.HiddenWall).IsView = true;
                }
                if (FieldSystem.instance.MiniMap.MapImages[x, y] != null && FieldSystem.instance.MiniMap.MapImages[x, y].MyTile != null)
                {
                    FieldSystem.instance.MiniMap.MapImages[x, y].SightUpdate(true, !fasttrip);
                }
            }
        }
    }
    /// <summary>
    /// Resets the minimap only; tiles already revealed on the field stay revealed.
    /// </summary>
    public void FogOn()
    {
        FieldSystem.instance.MiniMap.init(Map);
    }
    /// <summary>
    /// Typed characters collect in PlayData.CheatChat, and the buffer is compared against the
    /// command names each frame. Return held down, newline or carriage return clears it. Matching
    /// commands call CheatEnabled, which empties the buffer so the command runs once.
    /// </summary>
    public void CheatChack()
    {
        if (Input.GetKey((KeyCode.Return)))
        {
            PlayData.CheatChat = string.Empty;
        }
        char S;

        foreach (var C in Input.inputString)
        {
            S = C;
            if (S == "\n"[0] || S =="\r"[0] )
            {
                PlayData.CheatChat = string.Empty;

            }
            else
            {
                PlayData.CheatChat += C;
            }
        }
        switch (PlayData.CheatChat)
        {
            case "voice":
                CheatEnabled();
                InventoryManager.Reward(new List<ItemBase>() { ItemBase.GetItem(GDEItemKeys.Item_Misc_VoiceRecording_0) });
                break;
            case "fogout":
                CheatEnabled();
                Fogout(true);
                break;
            case "fogon":
                CheatEnabled();
                FogOn();
                break;
            case "fogwayout":
                CheatEnabled();
                List<Vector2> Temps = MapTile.MapRange(MapTile.VecToCube(PlayerPos), 30, Map.Size);
                foreach (Vector2 vector2 in Temps)
                {
                    SightAstar.Start(PlayerPos, vector2, Map.MapObject);
                    SightAstar.HiddenWall = true;
                    SightAstar.Update(Map.MapObject);
                    if (SightAstar.NowNode != null && SightAstar.NowNode.Count() - 1 <= 30)
                    {
                        Map.MapObject[(int)vector2.x, (int)vector2.y].HexTileComponent.SightOn();
                        if (FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y] != null)
                        {
                            FieldSystem.instance.MiniMap.MapImages[(int)vector2.x, (int)vector2.y].SightUpdate(true);
                        }
                    }
                }
                break;
            // Calls no CheatEnabled, so the text stays in the buffer and timeScale is set to 2
            // every frame until more typing or Enter changes it.
            case "playtest":
                Time.timeScale = 2f;

                break;
            case "battle":
                CheatEnabled();
                FieldSystem.instance.BattleStart(new GDEEnemyQueueData(GDEItemKeys.EnemyQueue_TestQueue), StageData.BattleMap.Key);
                break;
            case "fastrun":
                CheatEnabled();
                Player.GetComponent<PlayerController>().FastRun();
                break;
            case "peace":
                CheatEnabled();
                peacemode = !peacemode;
                break;
            case "fly":
                CheatEnabled();
                Player.GetComponent<PlayerController>().Fly();
                break;
            case "arkreturn":
                CheatEnabled();
                SaveManager.NowData.TutorialEnd = true;
                SaveManager.savemanager.Save();
                FieldSystem.instance.ReturnArk();
                break;
            case "startani":
                CheatEnabled();
                StartCoroutine(StartAni());
                break;
            case "restart":
                CheatEnabled();
                StageInit(GDEItemKeys.Stage_Stage1_2);
                break;
            case "tiledebug":
                CheatEnabled();
                Map.DebugSet();
                break;
            case "text":
                CheatEnabled();
                break;
            case "reward1":
                CheatEnabled();
                List<ItemBase> TempReward = new List<ItemBase>();
                TempReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Jar,false,false));
                TempReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Jar,false,false));
                TempReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_SmallReward,false,false));
                TempReward.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Soul, 10));
                InventoryManager.Reward(TempReward);
                break;
            case "reward2":
                CheatEnabled();
                // Draws three chest items and gives the second one a curse before granting them.
                Item_Equip I1 = InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest4, false ,false)[0] as Item_Equip;
                Item_Equip I2 = InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest4,false,false)[0] as Item_Equip;
                Item_Equip I3 = InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest4,false,false)[0] as Item_Equip;
                List<ItemBase> TempReward2 = new List<ItemBase>();
                I2.Curse = EquipCurse.NewCurse(I2,GDEItemKeys.CurseList_Curse_loss_of_will);
                TempReward2.Add(I1);
                TempReward2.Add(I2);
                TempReward2.Add(I3);
                InventoryManager.Reward(TempReward2);
                break;
            case "reward3":
                CheatEnabled();
                List<ItemBase> TempReward3 = new List<ItemBase>();
                for(int i = 0; i < 10; i ++)
                {
                    TempReward3.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false,false));
                }
                InventoryManager.Reward(TempReward3);
                InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Consume_GoldenApple));
                break;
            case "reward4":
                CheatEnabled();
                InventoryManager.Reward(new List<ItemBase>() {ItemBase.GetItem(new GDESkillData(GDEItemKeys.Skill_S_Lucy_17 )),
                    ItemBase.GetItem(new GDESkillData(GDEItemKeys.Skill_S_Public_37)),
                    ItemBase.GetItem(new GDESkillData(GDEItemKeys.Skill_S_Public_36)) });
                break;
            case "PotionTest":
                CheatEnabled();

                List<ItemTest> tempname = new List<ItemTest>();
                // Draws 12000 scrolls with Debug set, counts them by name and logs each name's
                // total; failed draws are logged instead.
                for(int i = 0; i < 12000; i ++)
                {
                    ItemBase TempPo;
                    var tesrdsd = InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetScroll, false, false);
                    if (tesrdsd.Count == 0)
                    {
                        Debug.Log("뽑기실패");
                    }
                    else
                    {
                        TempPo = tesrdsd[0];
                        (TempPo as Item_Scroll).Debug = true;
                        if (tempname.Find(a => a.Name == TempPo.GetName) != null)
                        {
                            tempname.Find(a => a.Name == TempPo.GetName).Num++;
                        }
                        else
                        {
                            ItemTest T = new ItemTest();
                            T.Name = TempPo.GetName;
                            T.Num = 1;
                            tempname.Add(T);

                        }
                    }
                }
                foreach(ItemTest T in tempname)
                {
                    Debug.Log(T.Name + " : " + T.Num);
                }
                break;
            case "stage2":
                CheatEnabled();
                List<ItemBase> tempd = new List<ItemBase>();
                tempd.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Soul, 20));

                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Boss, false, false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_Boss, false, false));

                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest2,false,false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Ancient_Chest2,false,false));

                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                tempd.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_R_GetPotion, false, false));
                tempd.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, 1500));

                InventoryManager.Reward(tempd);
                break;
            case "potions":
                CheatEnabled();
                List<string> Temp2 = new List<string>();
                GDEDataManager.GetAllDataKeysBySchema("Item_Potions", out Temp2);
                InventoryManager.Reward(new List<ItemBase>()
                {ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_debuff_up),
                ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_heal),
                ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_weak),
                ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_holywater)});
                break;
            case "scroll":
                CheatEnabled();
                List<string> Temp3 = new List<string>();
                InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Scroll_Scroll_Purification, 7));
                InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Scroll_Scroll_Midas,7));
                break;
            case "enemycast":
                CheatEnabled();
                PlayData.EnemyCastView = true;
                break;
            case "hphalf":
                CheatEnabled();
                foreach (Character Member in PlayData.TSavedata.Party)
                {
                    Member.Hp = Member.Hp / 2;
                }
                break;
            case "main":
                CheatEnabled();
                StartCoroutine(LoadManager.Ins.LoadFade("Main", UnityEngine.SceneManagement.LoadSceneMode.Single));
                break;
            case "fasttest":
                CheatEnabled();
                // Simulates 50 reward rolls for every event, block and monster tile on the map,
                // totals soul, key, gold, bread and equipment per run, logs each run and the
                // average, then marks the map cleared.
                List<StageRewardAnalysis> Analysis = new List<StageRewardAnalysis>();
                StageRewardAnalysis TempA = new StageRewardAnalysis();
                for (int i = 0; i < 50; i ++)
                {
                    Analysis.Add(new StageRewardAnalysis());
                    List<ItemBase> LoopReward = new List<ItemBase>();
                    for (int x = 0; x < Map.EventTileList.Count; x++)
                    {
                        if (Map.EventTileList[x].Info.Type is TileTypes.Event)
                        {
                            LoopReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Object_S, false, false));
                        }
                        if (Map.EventTileList[x].Info.Type is TileTypes.BlockEvent)
                        {
                            LoopReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Object_L, false, false));
                        }
                        if (Map.EventTileList[x].Info.Type is TileTypes.Monster)
                        {
                            LoopReward.AddRange(InventoryManager.RewardKey(GDEItemKeys.Reward_Battle, false, false));
                        }
                    }

                    for (int x= 0; x < LoopReward.Count; x ++)
                    {
                        if(LoopReward[x].itemkey == GDEItemKeys.Item_Misc_Soul)
                        {
                            Analysis[i].Soul += LoopReward[x].StackCount;
                        }
                        if (LoopReward[x].itemkey == GDEItemKeys.Item_Misc_Item_Key)
                        {
                            Analysis[i].Key += LoopReward[x].StackCount;
                        }
                        if (LoopReward[x].itemkey == GDEItemKeys.Item_Misc_Gold)
                        {
                            Analysis[i].Gold += LoopReward[x].StackCount;
                        }
                        if (LoopReward[x].itemkey == GDEItemKeys.Item_Consume_Bread)
                        {
                            Analysis[i].Heal += LoopReward[x].StackCount;
                        }
                        if (LoopReward[x] is Item_Equip)
                        {
                            Analysis[i].Equip += 1;
                        }
                    }
                    TempA += Analysis[i];
                    Debug.Log(i + "번째루프 골드 : " + Analysis[i].Gold + " 소울 : " + Analysis[i].Soul + " 힐스 : " + Analysis[i].Heal + " 키 : " + Analysis[i].Key + " 장비 : " + Analysis[i].Equip);
                }
                // Sum of 50 runs divided by 50 through StageRewardAnalysis's own operators, which
                // gives the average per run.
                TempA /= 50;
                Debug.Log("총합 평균 : 골드 : " + TempA.Gold + " 소울 : " + TempA.Soul + " 힐스 : " + TempA.Heal + " 키 : " + TempA.Key + " 장비 : " + TempA.Equip);
                GetObjective = _MaxObjecive;
                ClearBoss = true;
                break;
            case "retiling":
                CheatEnabled();
                Retiling();
                break;
            case "tuto":
                CheatEnabled();

                TutorialSystem.TutorialFlag(TutorialFlagCheck.DemoStartEnd);
                break;
            case "boss":
                CheatEnabled();
                BossEnterFunc();
                break;
            case "money":
                CheatEnabled();
                PlayData.Gold += 1000;
                break;
            case "clear":
                CheatEnabled();
                GetObjective = _MaxObjecive;
                ClearBoss = true;
                break;
            case "cleaboss":
                CheatEnabled();
                ClearBoss = true;
                break;
            case "mapfadein":
                CheatEnabled();
                FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(1f));

                break;
            case "mapfadeout":
                CheatEnabled();
                FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
                break;
            case "skip2":
                CheatEnabled();

                break;
            case "equipget":
                CheatEnabled();
                InventoryManager.Reward(new List<ItemBase>() { ItemBase.GetItem(GDEItemKeys.Item_Equip_SweetPotato),
                ItemBase.GetItem(GDEItemKeys.Item_Equip_SweetPotato_0),
                ItemBase.GetItem(GDEItemKeys.Item_Equip_SweetPotato_1),
                ItemBase.GetItem(GDEItemKeys.Item_Equip_FoxOrb),
                    ItemBase.GetItem(GDEItemKeys.Item_Equip_FoxOrb_0),
                ItemBase.GetItem(GDEItemKeys.Item_Passive_EndlessSoul)});
                break;
            case "save":
                CheatEnabled();
                SaveManager.savemanager.ProgressOneSaveDebug();
                Debug.Log("세이브 저장");
                break;
            case "load":
                CheatEnabled();
                UIManager.InstantiateActive(UIManager.inst.DebugLoad);
                break;
        }
    }
    /// <summary>
    /// Non-coroutine entry point, so the boss start can be called from a cheat or UI event.
    /// </summary>
    public void BossEnterFunc()
    {
        StartCoroutine(BossEnter());
    }
    /// <summary>
    /// Emptying the buffer keeps a matched command from running again next frame.
    /// </summary>
    public void CheatEnabled()
    {
        PlayData.CheatChat = string.Empty;
    }

    public void DemoClear()
    {

    }
}
