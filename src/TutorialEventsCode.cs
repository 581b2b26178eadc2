/*
 * Drives the prologue tutorial's scripted field events: public methods start coroutines for
 * cutscenes, party changes, memory flashbacks and the necklace pickup, and these mostly wait with
 * WaitForSecondsRealtime, so Time.timeScale does not slow them. After starting a battle through
 * FieldSystem, a coroutine sets JoeyDochiFlag or BossBattleFlag once a delay has passed. Update
 * then polls the active scene name, and once the battle is over it clears the flag and enables a
 * cutscene from the cutscenes array. The long sequences lock the player with PlayerStop and the
 * letterbox and change camera, Spine animation and light state, then restore them at the end, so
 * those steps come in pairs.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialEventsCode : MonoBehaviour
{
    public GameObject AzarEventGObject;
    /// <summary>
    /// DollExit hides this object once the screen has faded to black.
    /// </summary>
    public GameObject DollEventGObject;

    public GameObject TeleportTrigger;
    public Transform StartPos;
    /// <summary>
    /// NeckClose aims the camera at this point's local x, its local y minus 4.6, and a fixed z of
    /// -4.1.
    /// </summary>
    public Transform NecklessPos;
    /// <summary>
    /// NeckMove places the player at this point's local x and y, with z forced to 0.
    /// </summary>
    public Transform NecklessAfterPos;

    public GameObject Memory0;
    public GameObject Memory1;
    /// <summary>
    /// Needs at least two entries, because _HealCol activates index 0 and then index 1.
    /// </summary>
    public Dialogue[] Memory0Dials;

    public Story_Zero PrologDial;

    public Sprite LucyNeck;

    /// <summary>
    /// Needs at least four entries: AzarAwake enables index 0, _JoeyDochi2Event activates index 2
    /// and _BossBattleAfter activates index 3.
    /// </summary>
    public CutSceneMain[] cutscenes;

    /// <summary>
    /// Set two scaled seconds after JoeyDochiBattle starts its battle, and cleared by Update once
    /// the Field scene is active again.
    /// </summary>
    public bool JoeyDochiFlag;

    /// <summary>
    /// Set ten real seconds after BossBattle starts, and cleared by Update once the active scene is
    /// no longer Battle.
    /// </summary>
    public bool BossBattleFlag;
    public Animator TimeShadeAni;

    public Sprite Emoji_Twist;
    public Sprite Emoji_dot;


    public GameObject StoryHelp;


    // Start is called before the first frame update
    void Start()
    {
        // Places the player at StartPos when this object starts.
        FieldSystem.instance.Player.transform.position = StartPos.position;
    }

    //시계 획득
    public void GetTimeShade()
    {
        // Besides switching the time shade animator to Off, this marks the stage boss as cleared
        // and sets the objective to 1.
        TimeShadeAni.SetBool("Off", true);
        StageSystem.instance.ClearBoss = true;
        StageSystem.instance.GetObjective = 1;
    }
    public void BossBattle()
    {
        // The prologue boss fight uses the current stage's battle map and grants no reward.
        FieldSystem.instance.BattleStart(new GDEEnemyQueueData(GDEItemKeys.EnemyQueue_Prologue_Boss), StageSystem.instance.StageData.BattleMap.Key, false, GDEItemKeys.Reward_NoReward);
        StartCoroutine(_BossBattle());
    }
    IEnumerator _BossBattle()
    {
        // If the flag were set at once, Update could still see the pre-battle scene and run
        // BossBattleAfter straight away.
        yield return new WaitForSecondsRealtime(10);
        BossBattleFlag = true;
    }
    private void Update()
    {

        // 전투 선택 이벤트 관련 조조돌+바리스
        if (JoeyDochiFlag)
        {
            // Polled every frame. The flag is cleared before the event starts, so the event runs
            // once per flag.
            if (SceneManager.GetActiveScene().name == "Field")
            {
                JoeyDochiFlag = false;
                JoeyDochi2Event();
            }
        }
        if (BossBattleFlag)
        {
            // The check is on the scene name not being Battle, so any scene reached after the
            // fight triggers it.
            if (SceneManager.GetActiveScene().name != "Battle")
            {
                BossBattleFlag = false;
                BossBattleAfter();
            }
        }
    }

    public void BossBattleAfter()
    {
        StartCoroutine(_BossBattleAfter());
    }
    public void JoeyDochi2Event()
    {
        StartCoroutine(_JoeyDochi2Event());
    }
    public IEnumerator _BossBattleAfter()
    {
        // Cutscene 3 appears half a real second after the battle scene has been left.
        yield return new WaitForSecondsRealtime(0.5f);
        cutscenes[3].gameObject.SetActive(true);
    }

    public IEnumerator _JoeyDochi2Event()
    {
        // 조이 도치 합류
        yield return new WaitForSecondsRealtime(0.5f);
        cutscenes[2].gameObject.SetActive(true);
    }
    // 인벤토리 활성화
    public void DollExitEvent()
    {
        // DollExit is handed to FieldSystem.DelayInput. It fades out, hides the doll object,
        // rebuilds the party window, shows the inventory and fades back in.
        FieldSystem.DelayInput(DollExit());
    }

    // 파티 활성화 및 튜토리얼 세팅 변경
    public void AzarAwakeEvent()
    {
        FieldSystem.DelayInput(AzarAwake());
    }

    public void DollPartyEvent()
    {
       
    }

    public void Healcol()
    {
        // Runs on FieldSystem's object rather than this one, so the sequence keeps going even if
        // this object is disabled.
        FieldSystem.instance.StartCoroutine(_HealCol());
    }

    public void Blur()
    {
        // Enables the blur image effect component on the UI camera.
        UIManager.inst.UIcamera.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
    }
    public void JoeyDochiBattle()
    {
        FieldSystem.PartyAdd(GDEItemKeys.Character_Joey);
        StartCoroutine(UIManager.inst.FadeBlack_In(2f));
        PlayData.TSavedata.LucySkills.Add(GDEItemKeys.Skill_S_Lucy_0);
        // Party[1] is rewritten right after Joey is added, so Joey must end up at index 1 of the
        // saved party.
        PlayData.TSavedata.Party[1].BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_Joey_0);
        // Clearing first means repeated calls still leave exactly the two Joey skills added below.
        PlayData.TSavedata.Party[1].Skills.Clear();
        PlayData.TSavedata.Party[1].LV = 2;
        PlayData.TSavedata.Party[1].Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_Joey_0));
        PlayData.TSavedata.Party[1].Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_Joey_1));
        // Rebuilds the party window after the edits so it shows the new level and skills.
        FieldSystem.instance.PartyWindowInit();
        FieldSystem.instance.BattleStart(new GDEEnemyQueueData(GDEItemKeys.EnemyQueue_TutorialEnemy2), GDEItemKeys.BattleMaps_TestMap, false, string.Empty);
        // This delay uses scaled WaitForSeconds, unlike the realtime waits elsewhere, so a zero
        // timeScale holds the flag back.
        StartCoroutine(JoeyDochiBattleFlag());
    }
    public IEnumerator JoeyDochiBattleFlag()
    {
        yield return new WaitForSeconds(2f);
        JoeyDochiFlag = true;
    }
    public IEnumerator _HealCol()
    {
        // 모드 전환
        UIManager.inst.LetterBoxOn = true;

        // Lowers the map camera position by 1 in y and moves it back 3 in z. The same amounts are
        // added back after the memory, so the two edits must stay in step.
        FieldSystem.instance.NowMap.Pos = new Vector3(FieldSystem.instance.NowMap.Pos.x, FieldSystem.instance.NowMap.Pos.y - 1, FieldSystem.instance.NowMap.Pos.z - 3f);

        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(5, 5, 330);

        // 칼라 이펙트
        UIManager.inst.UIcameraAni.Play("UI_Glich");

        // 효과음
        MasterAudio.PlaySound("NecMem");

        yield return new WaitForSecondsRealtime(0.5f);
        // Memory0 is shown half a second after the glitch animation and sound start.
        UIManager.InstantiateActive(Memory0);

        // 칼라 이펙트 종료, 회상 종료
        yield return new WaitForSecondsRealtime(4);

        // 상태 복귀
        yield return new WaitForSecondsRealtime(0.2f);
        // This PlayerStop on FieldSystem stays enabled until the very end of the sequence, keeping
        // the player still in between.
        FieldSystem.instance.GetComponent<PlayerStop>().enabled = true;

        // Restores normal Spine playback speed and lets the map camera update again before the
        // dialogue starts.
        FieldSystem.instance.Playercontrol.Spinedata.timeScale = 1;
        FieldSystem.instance.MapCamUpdateStop = false;
        FieldSystem.instance.NowMap.Pos = new Vector3(FieldSystem.instance.NowMap.Pos.x, FieldSystem.instance.NowMap.Pos.y + 1, FieldSystem.instance.NowMap.Pos.z + 3f);

        // 카메라와 상태를 잡고 필드로 돌아옴
        yield return new WaitForSecondsRealtime(0.8f);

        // 칼라 이펙트
        UIManager.inst.UIcameraAni.Play("UIDefult");

        Memory0Dials[0].Activate();

        // Polls every 0.2 real seconds while UIManager reports a dialogue, so the next step waits
        // until Memory0Dials[0] is finished.
        while (true)
        {
            if (UIManager.GetIsdialogue)
            {
                yield return new WaitForSecondsRealtime(.2f);
            }
            else
            {
                break;
            }
        }
        yield return new WaitForSecondsRealtime(0.5f);

        // 목걸이 위치 근처 도착
        FieldSystem.instance.Playercontrol.Spinedata.loop = false;
        // The pickup animation plays once because looping is off; four seconds later it is
        // switched back to a looping standing animation.
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "necklace find";

        // 주저앉음
        yield return new WaitForSecondsRealtime(1.5f);

        // 별 이펙트(이모지)
        FieldSystem.instance.Playercontrol.Emoji.On(LucyNeck);

        yield return new WaitForSecondsRealtime(2.5f);
        FieldSystem.instance.Playercontrol.Spinedata.loop = true;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";

        // 끄덕임
        FieldSystem.instance.Playercontrol.Right = false;
        // Right alternates false, true, false, true with half a second between changes, and ends
        // true.
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Right = true;
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Right = false;
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Right = true;


        yield return new WaitForSecondsRealtime(2);

        // 별 이펙트(이모지)
        FieldSystem.instance.Playercontrol.Emoji.Off();

        yield return new WaitForSecondsRealtime(1);
        Memory0Dials[1].Activate();

        // The same dialogue wait as before, this time for Memory0Dials[1]. The letterbox and
        // PlayerStop are released only after it ends.
        while (true)
        {
            if (UIManager.GetIsdialogue)
            {
                yield return new WaitForSecondsRealtime(.2f);
            }
            else
            {
                break;
            }
        }

        UIManager.inst.LetterBoxOn = false;
        FieldSystem.instance.GetComponent<PlayerStop>().enabled = false;
        yield return null;
    }
    public void NeckClose()
    {
        MasterAudio.PlaySound("GrassDochi_0");
        FieldSystem.instance.CamStop = true;
        FieldSystem.instance.MapCamUpdateStop = true;
        // CamStop and MapCamUpdateStop stay true from here until NeckMove clears them near its
        // end, so NeckClose is expected to run before NeckAfter.
        FieldSystem.instance.MainCamSmooth.Move(new Vector3(NecklessPos.localPosition.x, NecklessPos.localPosition.y - 4.6f, -4.1f));
        FieldSystem.instance.MainCamSmooth.Rotate(new Quaternion(-0.48f, 0, 0, 0.99f));
    }
    public void NeckAfter()
    {
        FieldSystem.DelayInput(NeckMove());
    }
    public IEnumerator NeckMove()
    {
        // Every object tagged Tutorial must carry an Animator, because each one gets Tutorial_Off
        // played on it.
        foreach (GameObject item in GameObject.FindGameObjectsWithTag("Tutorial"))
        {
            item.GetComponent<Animator>().Play("Tutorial_Off");
        }
        UIManager.inst.LetterBoxOn = true;
        // PlayerStop is enabled both on FieldSystem and, a few lines down, on this object, and
        // both are disabled again near the end.
        FieldSystem.instance.GetComponent<PlayerStop>().enabled = true;
        // 몸을 굽힘
        FieldSystem.instance.Playercontrol.DonUpdate = true;

        FieldSystem.instance.Playercontrol.Spinedata.loop = false;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "necklace pick";

        // 플레이어 상태 변경
        GetComponent<PlayerStop>().enabled = true;
        // The pickup plays at 0.4 speed, and the speed is set back to 1 after the glitch.
        FieldSystem.instance.Playercontrol.Spinedata.timeScale = 0.4f;

        FieldSystem.instance.MainCamSmooth.smoothtime = 2f;
        FieldSystem.instance.MainCamSmooth.CamSmooth = 2;
        // Keeps the saved camera x and moves to y 51.67 and z -3 with slower smoothing; smoothtime
        // and CamSmooth change from 2 and 2 here to 1 and 3 later, and smoothtime finally becomes
        // 0.2.
        FieldSystem.instance.MainCamSmooth.Move(new Vector3(FieldSystem.instance.MainCamSmooth.SavePos.x, 51.67f, -3f));
        // 강한 진동 및 조명 효과 + 목걸이 회상 진행
        MasterAudio.PlaySound("ClockMem");

        yield return new WaitForSecondsRealtime(1);

        // 약한 진동
        FieldSystem.instance.Playercontrol.Light.smoothtime = 0.5f;
        FieldSystem.instance.NowMap.PlayerLightOn = true;

        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(0.8f, 0.8f, 60);
        FieldSystem.instance.Playercontrol.Light.LightOn = true;
        yield return new WaitForSecondsRealtime(1);

        // 강한 진동
        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(15, 15, 30);

        // 칼라 이펙트
        UIManager.inst.UIcameraAni.Play("UI_Glich");

        // 칼라 이펙트 종료
        yield return new WaitForSecondsRealtime(0.4f);

        // 카메라와 상태를 잡고 필드로 돌아옴

        FieldSystem.instance.MainCamera.GetComponent<Shake>().Stop();
        FieldSystem.instance.Playercontrol.Spinedata.timeScale = 1;
        // Parenting the camera to the player before moving the player carries the camera along
        // with the move. The camera is then unparented and its new world position is stored as
        // SavePos.
        FieldSystem.instance.MainCamera.transform.SetParent(FieldSystem.instance.Player.transform);

        // 상태 재정립
        FieldSystem.instance.Player.transform.localPosition = new Vector3(NecklessAfterPos.localPosition.x, NecklessAfterPos.localPosition.y, 0);

        // 갱신
        FieldSystem.instance.Playercontrol.Sortsc.Update();


        FieldSystem.instance.MainCamera.transform.SetParent(null);
        FieldSystem.instance.MainCamSmooth.SavePos = FieldSystem.instance.MainCamera.transform.position;

        UIManager.InstantiateActive(Memory1);

        yield return new WaitForSecondsRealtime(1);
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";

        // separatorSlots needs at least two entries, and both get A set to 1.
        FieldSystem.instance.Playercontrol.Spinedata.separatorSlots[0].A = 1;
        FieldSystem.instance.Playercontrol.Spinedata.separatorSlots[1].A = 1;

        // The fade animator is paused while its image is held solid black, then re-enabled with a
        // transparent colour about a second later.
        UIManager.inst.FadeColorAni.enabled = false;
        UIManager.inst.FadeColorAni.GetComponent<Image>().color = Color.black;

        yield return new WaitForSecondsRealtime(1);

        yield return new WaitForFixedUpdate();


        // 카메라 초기화
        UIManager.inst.UIcameraAni.Play("UIDefult");

        UIManager.inst.FadeColorAni.enabled = true;
        UIManager.inst.FadeColorAni.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        yield return new WaitForSecondsRealtime(1);

        FieldSystem.instance.MainCamSmooth.smoothtime = 1f;
        FieldSystem.instance.MainCamSmooth.CamSmooth = 3;

        // 보통 표정으로 변경
        yield return new WaitForSecondsRealtime(1);

        // 대답함 (1.5초)
        FieldSystem.instance.Playercontrol.Right = false;
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Right = true;
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Right = false;
        yield return new WaitForSecondsRealtime(0.5f);

        // 느낌표 (1초)
        FieldSystem.instance.Playercontrol.Emoji.On(FieldSystem.instance.Playercontrol.Interactsprite);

        yield return new WaitForSecondsRealtime(1);
        // 시점 조정 (1.5초)
        StageSystem.instance.LightEnable();

        // 상호작용 대화 진행하면 초기화
        yield return new WaitForSecondsRealtime(0.5f);

        FieldSystem.instance.Playercontrol.Emoji.Off();
        yield return new WaitForSecondsRealtime(1);

        // Releases the camera locks set in NeckClose.
        FieldSystem.instance.CamStop = false;

        FieldSystem.instance.MapCamUpdateStop = false;

        yield return new WaitForSecondsRealtime(1);

        FieldSystem.instance.MainMiniMap.gameObject.SetActive(true);
        StageSystem.instance.LucyNeckButton.SetActive(true);
        // Shows the minimap and the necklace button and initialises the minimap from the stage
        // map. AzarAwake hides them again, and AzarAwakeAfter brings them back.
        FieldSystem.instance.MiniMap.init(StageSystem.instance.Map);

        FieldSystem.instance.LucyM.gameObject.SetActive(true);

        FieldSystem.instance.MainCamSmooth.smoothtime = 0.2f;

        FieldSystem.instance.Playercontrol.Spinedata.loop = true;

        // 플레이어 상태 변경
        FieldSystem.instance.GetComponent<PlayerStop>().enabled = false;
        FieldSystem.instance.Playercontrol.DonUpdate = false;
        // The necklace item is added only after PlayerStop is off and DonUpdate is cleared.
        PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Active_LucysNecklace));

        // 모드 전환
        yield return new WaitForSecondsRealtime(1);

        UIManager.inst.LetterBoxOn = false;
        GetComponent<PlayerStop>().enabled = false;

        // Sets the stage player position to (23, 13) before TutoLightSystem raises tutorial flag
        // 2.
        StageSystem.instance.PlayerPos = new Vector2(23, 13);
        TutoLightSystem();

        FieldSystem.instance.Playercontrol.SpeedPer = 100;
        FieldSystem.instance.Playercontrol.StopRun = false;
        MasterAudio.PlaySound("CA_Field01_2");

        MasterAudio.PlaySound("CA_Battle01");
        // Both music tracks are started, but the battle bus is muted at once while the field bus
        // fades to full volume over one second.
        MasterAudio.SetBusVolumeByName("BattleBGM", 0);

        MasterAudio.FadeBusToVolume("FieldBGM", 1, 1f);
    }
    public IEnumerator DollExit()
    {
        // The fades are yielded directly, so the doll object and windows change while the screen
        // is black.
        yield return UIManager.inst.FadeBlack_Out(1f);
        DollEventGObject.SetActive(false);
        FieldSystem.instance.PartyWindowInit();
        PartyInventory.Ins.gameObject.SetActive(true);
        yield return UIManager.inst.FadeBlack_In(1f);
    }
    public IEnumerator AzarAwake()
    {
        // Party[0] is edited right after Azar is added, so Azar must sit at index 0. The skill
        // list is rebuilt with two copies of Skill_S_Azar_13 plus Skill_S_Azar_1.
        FieldSystem.PartyAdd(GDEItemKeys.Character_Azar);
        PlayData.TSavedata.Party[0].LV = 2;
        PlayData.TSavedata.Party[0].Skills.Clear();
        PlayData.TSavedata.Party[0].Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_Azar_13));
        PlayData.TSavedata.Party[0].Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_Azar_13));
        PlayData.TSavedata.Party[0].Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_Azar_1));
        // The ally display, necklace button and minimap are hidden before the fade, and
        // AzarAwakeAfter shows them again.
        FieldSystem.instance.FieldAllyAlign.SetActive(false);
        StageSystem.instance.LucyNeckButton.SetActive(false);
        FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
        yield return UIManager.inst.FadeBlack_Out(2f);
        // cutscenes[0] is started by enabling the component, whereas cutscenes 2 and 3 are started
        // by activating their GameObject.
        cutscenes[0].enabled = true;
    }
    public void AzarAwakeAfter()
    {
        StageSystem.instance.LucyNeckButton.SetActive(true);
        FieldSystem.instance.FieldAllyAlign.SetActive(true);
        FieldSystem.instance.MainMiniMap.gameObject.SetActive(true);
        FieldSystem.instance.PartyWindowInit();
        PartyInventory.Ins.gameObject.SetActive(true);
        // Resets the player speed to 100, the same value NeckMove sets.
        FieldSystem.instance.Playercontrol.SpeedPer = 100;
    }

    // 라이트 기능 이벤트
    public void TutoLightSystem()
    {
        // Tutorial step 2 is raised here at the end of NeckMove, and TutoMapM raises step 5.
        TutorialSystem.TutorialFlag(2);
    }

    // 맵 메뉴 열기
    public void TutoMapM()
    {
        TutorialSystem.TutorialFlag(5);
    }

    // 조이도치 이벤트
    public void Dochi2After()
    {
    }

    // 텔레포트 사용 이벤트
    public void TutoTeleport()
    {
    }


}
