/*
 * Drives the clock tower sequence: after ClockTowerStart and a four-second delay, holding E ramps
 * the clock animation speed, cloud scroll, hand particle emission, chromatic aberration and camera
 * shake every physics step, and releasing E lets them decay. Start must first fetch the camera
 * components that FixedUpdate writes to. Pressing Q at top speed sets TimeEnd, and the sequence
 * then finishes in Loopinstantiate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;
using Jaltavia;
using UnityStandardAssets.ImageEffects;
public class ClockTowerMap : MonoBehaviour
{
    public Animator ClockAni;

    public MassiveClouds Cloud;
    public float MaxTimeFloat;
    public float NowTimeFloat;

    public float NowVelocity;
    public float NowSpeedVelocity;

    public float NowParticleemission;

    public float NowChromatic;
    public float ChromaticRandomValue;
    public float ShakeX;
    public float ShakeY;
    public List<ParticleSystem> HandParticle;
    public List<MassiveCloudsParameter> parameters;
    public VignetteAndChromaticAberration vignette;
    public Shake camerashake;

    public Animator BlackHoleAni;

    public bool TimeEnd;
    public GameObject LoopObject;

    public Animator MainClockTower;

    // Start is called before the first frame update
    void Start()
    {
        ClockAni.speed = 0;
        Cloud = FieldSystem.instance.MainCamera.GetComponent<MassiveClouds>();
        parameters = Cloud.Parameters;
        vignette = FieldSystem.instance.MainCamera.GetComponent<VignetteAndChromaticAberration>();
        camerashake = FieldSystem.instance.MainCamera.GetComponent<Shake>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    bool clocktowerenable;
    public void ClockTowerStart()
    {
        MainClockTower.Play("ClockTowerAni");
        FieldSystem.instance.MainCamera.GetComponent<Animator>().Play("ClockTowerSetting");
        StartCoroutine(delay());
    }
    public IEnumerator delay()
    {
        yield return new WaitForSecondsRealtime(4);
        // Holding E counts only once this flag is set, so input during the opening animations is
        // ignored.
        clocktowerenable = true;
    }

    public void FixedUpdate()
    {
        bool keydown = false;
   
        if (clocktowerenable&&Input.GetKey(KeyCode.E))
            keydown = true;
        else
            keydown = false;

            // Current values are applied before this step's ramp or decay, so each change shows up
            // one physics step later.
            ClockAni.speed = NowTimeFloat;

            NowVelocity += NowSpeedVelocity;
            if (NowChromatic >= 70f)
            {
                // At 70 or more the aberration jitters by an integer in -10..9 every step, so with
                // NowChromatic at its cap of 100 the applied value ranges from 90 to 109.
                ChromaticRandomValue = Random.Range(-10, 10);
                vignette.chromaticAberration = NowChromatic + ChromaticRandomValue;
            }
            else vignette.chromaticAberration = NowChromatic;
            for (int i = 0; i < HandParticle.Count; i++)
            {
                ParticleSystem.EmissionModule jm = HandParticle[i].emission;
                jm.rateOverTime = NowParticleemission;
            }


            // The offset is accumulated distance, not speed. Decay stops NowSpeedVelocity just
            // under 1, so the clouds never fully stop drifting.
            Cloud.SetOffset(new Vector3(0, 0, -NowVelocity));

            if (keydown || TimeEnd)
            {
                // Starting from zero while held, NowTimeFloat reaches 1 after 50 steps.
                // NowSpeedVelocity reaches 300 after 100 steps and passes the cap on step 101.
                NowTimeFloat += 0.02f;

                NowSpeedVelocity += 3;

                NowParticleemission += 0.5f;

                NowChromatic += 0.5f;

                ShakeX += 0.015f;
                ShakeY += 0.007f;
                camerashake.ShakeEndbled(ShakeX, ShakeY, 100);
            }
            else
            {

                // Each value shrinks by 3% per step until it drops below its threshold, so
                // NowTimeFloat settles just under 0.001 rather than at zero.
                if (NowTimeFloat >= 0.001f)
                    NowTimeFloat *= 0.97f;
                if (NowSpeedVelocity >= 1)
                    NowSpeedVelocity *= 0.97f;
                if (NowParticleemission >= 1f)
                    NowParticleemission *= 0.97f;
                // Emission instead snaps to 0 once it falls to 1 or below, which turns the hand
                // particles off.
                if (NowParticleemission <= 1f)
                    NowParticleemission = 0;
                if (NowChromatic >= 1)
                    NowChromatic *= 0.97f;


                ShakeX *= 0.97f;
                ShakeY *= 0.97f;
            }

        if (NowTimeFloat >= MaxTimeFloat)
            NowTimeFloat = MaxTimeFloat;
        if (NowSpeedVelocity >300)
        {
            NowSpeedVelocity = 300;
            // Q only counts while speed is pinned at the cap. Nothing here clears TimeEnd, so from
            // then on the ramp runs every step regardless of E.
            if (Input.GetKeyDown(KeyCode.Q))
                TimeEnd = true;
        }
        if (NowParticleemission >= 100)
            NowParticleemission = 100;
        if (NowChromatic >= 100)
            NowChromatic = 100;
        if (ShakeX >= 8)
            ShakeX = 8;
        if (ShakeY >= 4)
            ShakeY = 4;

        if(TimeEnd&&!lastflag)
        {
            lastflag = true;
         
            BlackHoleAni.Play("BlackHoleEnable");
            FieldSystem.instance.MainCamera.GetComponent<Animator>().Play("ClockTowerEnable");
            StartCoroutine(Loopinstantiate());

        }
    }
    bool lastflag;
    public IEnumerator Loopinstantiate()
    {
        yield return new WaitForSecondsRealtime(2.1f);
        gameObject.SetActive(false);
        // At story progress 2 or higher, the game restarts through the game-over loop UI, silences
        // four audio buses over one second and reloads Field, also unloading Battle if it exists.
        // At lower progress the code only spawns LoopObject.
        if(SaveManager.NowData.storydata.MainStoryProgress>=2)
        {
            UIManager.DestroyAllUI();
            LoopScript loop = UIManager.InstantiateActive(UIManager.inst.GameOverUI).GetComponent<LoopScript>();
            loop.EndingRestart_Nomal();
            MasterAudio.FadeBusToVolume("FieldBGM",0 , 1);
            MasterAudio.FadeBusToVolume("BattleBGM", 0, 1);
            MasterAudio.FadeBusToVolume("BGM", 0, 1);
            MasterAudio.FadeBusToVolume("Ambi", 0, 1);
            SceneManager.UnloadSceneAsync("Field");
            if(BattleSystem.instance!=null)
            SceneManager.UnloadSceneAsync("Battle");
            yield return SceneManager.LoadSceneAsync("Field");
        }
        else
        {
            GameObject cl = Instantiate(LoopObject);
        }
    }
}
