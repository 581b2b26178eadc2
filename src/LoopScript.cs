/*
 * Drives the screen shown between attempts of the loop. Each entry point advances TryNum
 * (StartInit advances LoopNum instead) and shows the previous and next loop counts, and most also
 * stamp an end time from the run's play time and save. After a defeat, Timerstart types a gameover
 * line and then calls GameoverEnd; TempClear and StartInit reach GameoverEnd without the typed
 * line. GameoverEnd arms FixedUpdate to spawn the loop map once and may queue the first dream map
 * or the tutorial, and BedStart hands control back to the field camera.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoopScript : UI
{
    public TextMeshProUGUI NumText;
    public TextMeshProUGUI GameoverMessage;
    public TextMeshProUGUI GameoverMainText;
    /// <summary>
    /// A fixed base at midnight plus the run's elapsed play time; only the hour, minute and second
    /// are shown, so 25 hours of play shows as 01:00:00.
    /// </summary>
    public DateTime Time;
    public Animator TimeAni;
    public TextMeshProUGUI loopnum;
    public TextMeshProUGUI loopnumplus;
    public TextMeshProUGUI NowUseText;
    public ArkCode MainArkCode;
    public GameObject LoopMapObject;
    public bool Restart;
    /// <summary>
    /// Set to true by Init and TempClear and cleared by BedStart.
    /// </summary>
    public static bool NowOn;
    private bool IsDream1;
    public string MaxText;
    public int TextIndex;
    public GameObject DreamMapObject;
    /// <summary>
    /// Stays false until BedStart; until then FixedUpdate switches the field camera off on every
    /// fixed step.
    /// </summary>
    private bool bStart;
    public Animator ClearAni;
    public TextMeshProUGUI ClearTime;
    /// <summary>
    /// Set by TempClear so that Timerstart returns at once and no gameover message is typed.
    /// </summary>
    public bool ClearTemp = false;
    public CanvasGroup ClearCanvas;
    public bool FirstEnding;
    public bool GameClearRestart;
    public GameObject Endlessob;
    /// <summary>
    /// Starts true so FixedUpdate spawns nothing; GameoverEnd sets it to false, and FixedUpdate
    /// sets it back to true after one spawn.
    /// </summary>
    bool End = true;

    void Start()
    {
    }

    public void Init()
    {
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        Time += PlayData.RunPlayTime.Elapsed;
        // TryNum is raised before the labels are set, so with LoopNum 1 and TryNum going from 2 to
        // 3 the texts read 3 and 4.
        SaveManager.NowData.TryNum++;
        loopnum.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum - 1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum).ToString();

        // Casual mode outside story parts keeps the run going: the hope level rises by one up to a
        // cap of 3, every party member is revived and healed, and each active item is fully
        // recharged before a progress save.
        if (SaveManager.NowData.GameOptions.CasualMode && !PlayData.StoryPart)
        {
            ++PlayData.TSavedata.HopeModeLevel;
            
            if (PlayData.TSavedata.HopeModeLevel >= 3)
            {
                PlayData.TSavedata.HopeModeLevel = 3;
            }

            for (int a = 0; a < PlayData.TSavedata.Party.Count;a++)
            {
                PlayData.TSavedata.Party[a].ForceGetStat();
                PlayData.TSavedata.Party[a].Incapacitated = false;
                PlayData.TSavedata.Party[a].HealHP(999);      
            }

            for (int a = 0; a < PlayData.TSavedata.Inventory.Count;a++)
            {
                if (PlayData.TSavedata.Inventory[a] != null && PlayData.TSavedata.Inventory[a] is Item_Active)
                {
                             (PlayData.TSavedata.Inventory[a] as Item_Active).ChargeNow = (PlayData.TSavedata.Inventory[a] as Item_Active).ChargeMax;
                }
            }
            SaveManager.savemanager.ProgressOneSave();
        }

        SaveManager.savemanager.Save();

        // Each part is padded to two digits, so 1 h 5 m 3 s of play shows End Time 01:05:03.
        NumText.text = "End Time\n" + string.Format("{0:00}",Int32.Parse(Time.Hour.ToString()))+":"+ string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        NowOn = true;
        MasterAudio.PlaySound("Gameover");
    }

    public void TempClear()
    {
        ClearAni.gameObject.SetActive(true);
        ClearAni.Play("GameClearEarlyAc");
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        Time += PlayData.RunPlayTime.Elapsed;
        SaveManager.NowData.TryNum++;
        File.Delete(SaveManager.savemanager.DataPath2_Steam);


        NumText.text = "End Time\n" + string.Format("{0:00}", Int32.Parse(Time.Hour.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        ClearTime.text = "End Time\n" + string.Format("{0:00}", Int32.Parse(Time.Hour.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        loopnum.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum - 1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum).ToString();
        SaveManager.savemanager.Save();
        NowOn = true;
        ClearTemp = true;
        // Glitch loops forever; it ends only when StopAllCoroutines runs in GameoverEnd, which
        // _TempClear calls.
        StartCoroutine(_TempClear());
        StartCoroutine(Glitch());
        MasterAudio.PlaySound("Gameover");
        TimeAni.Rebind();
        TimeAni.Play("Gameover");
    }

    public IEnumerator Glitch()
    {
        while (true)
        {
            // Each burst disables the camera animator, turns on the glitch shader and noise sound
            // and hides the clear canvas for 0.1 to 0.8 real-time seconds, then puts everything
            // back.
            yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(2, 3));
            UIManager.inst.UIcameraAni.enabled = false;
            UIManager.inst.UIcamera.GetComponent<GlitchCameraShader>().enabled = true;
            MasterAudio.PlaySound("Noise 2");
            ClearCanvas.alpha = 0;
            yield return new WaitForSecondsRealtime(UnityEngine.Random.Range(0.1f, 0.8f));
            UIManager.inst.UIcameraAni.enabled = true;
            UIManager.inst.UIcamera.GetComponent<GlitchCameraShader>().enabled = false;
            MasterAudio.StopAllOfSound("Noise 2");
            ClearCanvas.alpha = 1;
        }
    }

    public IEnumerator _TempClear()
    {
        // Input is ignored for the first 4 real-time seconds and then checked on each fixed step.
        yield return new WaitForSecondsRealtime(4f);
        while (true)
        {
            if (UnityEngine.Input.anyKey || Input.GetMouseButton(0))
            {
                // Whatever Glitch may have left mid-burst is put back here first, because
                // GameoverEnd stops Glitch wherever it is and the shader could stay on or the
                // canvas stay hidden.
                ClearAni.gameObject.SetActive(false);
                UIManager.inst.UIcameraAni.enabled = true;
                UIManager.inst.UIcamera.GetComponent<GlitchCameraShader>().enabled = false;
                MasterAudio.StopAllOfSound("Noise 2");
                ClearCanvas.alpha = 1;
                GameoverEnd();
                yield break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    public void QuickRestart()
    {
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        Time += PlayData.RunPlayTime.Elapsed;
        SaveManager.NowData.TryNum++;
        loopnum.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum - 1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum).ToString();
        SaveManager.savemanager.TempSave.QuickRestart = true;
        SaveManager.savemanager.Save();
        NumText.text = "End Time\n" + string.Format("{0:00}", Int32.Parse(Time.Hour.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        TimeAni.Play("LoopNomal");
        Restart = true;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";
        MasterAudio.PlaySound("Gameover");
    }

    public void FirstEndingRestart()
    {
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        Time += PlayData.RunPlayTime.Elapsed;
        SaveManager.NowData.TryNum++;

        // Story progress moves only from 0 to 1 here; BedStart then sees GameClearRestart with
        // progress 1, moves it to 2 and opens the endless object.
        if (SaveManager.NowData.storydata.MainStoryProgress == 0)
        {
            SaveManager.NowData.storydata.MainStoryProgress++;
        }


        loopnum.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum - 1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum).ToString();
        SaveManager.savemanager.Save();
        NumText.text = "End Time\n" + string.Format("{0:00}", Int32.Parse(Time.Hour.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        TimeAni.Play("LoopNomal");
        GameClearRestart = true;
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";
    }

    public void EndingRestart_Nomal()
    {
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        Time += PlayData.RunPlayTime.Elapsed;
        SaveManager.NowData.TryNum++;
      
        loopnum.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum - 1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum + SaveManager.NowData.TryNum).ToString();
        SaveManager.savemanager.Save();
        NumText.text = "End Time\n" + string.Format("{0:00}", Int32.Parse(Time.Hour.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Minute.ToString())) + ":" + string.Format("{0:00}", Int32.Parse(Time.Second.ToString()));
        TimeAni.Play("ClearLoopNone");
        FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";
    }

    public void LoopStory()
    {
        
    }

    public void StartInit()
    {
        Time = new DateTime(2100, 1, 2, 0, 0, 0);
        // Uses a fixed offset of 1 hour 20 minutes 1 second instead of play time.
        Time += new TimeSpan(1,20,1);
        // Advances LoopNum rather than TryNum, so when it goes from 3 to 4 the labels show 3 and
        // 4.
        SaveManager.NowData.LoopNum++;
        loopnum.text = (SaveManager.NowData.LoopNum-1).ToString();
        loopnumplus.text = (SaveManager.NowData.LoopNum).ToString();
        // Starts the Gameover animation at 90% of its length and goes straight to GameoverEnd with
        // no typed message.
        TimeAni.Play("Gameover",0,0.9f);
        GameoverEnd();
    }


    void FixedUpdate()
    {
        // Until BedStart the field camera is forced off on every fixed step, which overrides
        // anything that switches it on in the meantime.
        if (!bStart && FieldSystem.instance != null)
        {
            FieldSystem.instance.MainCamera.gameObject.SetActive(false);
        }
        
        if (!End)
        {
            // Runs once per GameoverEnd: the spawned LoopMap gets TimeAni as its LoopUI, and End
            // goes back to true.
            Instantiate(LoopMapObject).GetComponentInChildren<LoopMap>().LoopUI = TimeAni;
            TimeAni.Play("LoopAlpha");
            End = true;
        }
    }

    public void Timerstart()
    {
        if (ClearTemp)
            return;

        List<string> list = new List<string>();
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_0);
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_1);
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_2);
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_3);
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_4);
        list.Add(ScriptLocalization.UI_Gameover.GameoverText_5);
        // A random line is picked, but the first line is always used until the tutorial is
        // finished.
        MaxText = list.Random();
        if (!SaveManager.NowData.TutorialEnd)
        {
            MaxText = list[0];
        }
        StartCoroutine(_TextOut());
    }

    public IEnumerator _TextOut()
    {
        while (true)
        {
            // Typing waits until the active scene is no longer Battle, checking on each fixed
            // step.
            yield return new WaitForFixedUpdate();
            if (SceneManager.GetActiveScene().name != "Battle")
            {
                break;
            }
        }

        float Delaytime = 0.08f;
         WaitForFixedUpdate delay = new WaitForFixedUpdate();
 
         // UnityEngine.Time is written out in full because this class's Time field hides the type
         // name.
         float Next = UnityEngine.Time.time;
        
         // Typing stops once the shown text equals MaxText or TextIndex becomes -1.
         while(NowUseText.text != MaxText && TextIndex != -1)
          {
            if (UnityEngine.Time.time >= Next)
            {
                // Language index 1 types faster: 0.08 / 1.5 ≈ 0.053 s per character instead of
                // 0.08 s.
                if (SaveManager.NowData.GameOptions.Language == 1)
                {
                    Next += (Delaytime/1.5f);
                }
                else
                {
                    Next += (Delaytime);
                }
    
                 while (true)
                 {
                   if (UnityEngine.Time.time >= Next)
                        break;

                    yield return delay;
                 }

                 if (MaxText.Length < TextIndex+1 || TextIndex == -1)
                 {
                    Delaytime = 0.08f;
                    break;
                 }

                // Inserts the next character at TextIndex; starting from an empty text with
                // TextIndex 0, a MaxText of "Hi" grows from "" to "H" to "Hi".
                NowUseText.text = NowUseText.text.Insert(TextIndex, MaxText[TextIndex].ToString());
                TextIndex += 1;
                MasterAudio.PlaySound("UnknownText");
            }
            else 
            {
                yield return delay;
            }
          }
        yield return new WaitForSecondsRealtime(1f);
        GameoverEnd();
    }

    public void GameoverEnd()
    {
        End = false;
        // Stops every coroutine on this component, including Glitch and whichever of _TextOut or
        // _TempClear called this method.
        base.StopAllCoroutines();

        // The first dream triggers once, on the fourth or a later try: the field map is cleared
        // and the dream map is built inactive and kept in DreamMapObject until BedStart switches
        // it on.
        if (SaveManager.NowData.TryNum >= 4 && !SaveManager.NowData.ViewDream1)
        {
            SaveManager.NowData.ViewDream1 = true;
            FieldSystem.instance.ClearMap();
            var item = new GDEFieldMapsData(GDEItemKeys.FieldMaps_Map_Dream1);
            var Dream = Instantiate(item.Map);
            Dream.SetActive(false);
            DreamMapObject = Dream;
            IsDream1 = true;
            FieldSystem.instance.Playercontrol.Spinedata.AnimationName = "standing";
        }
        else if (!SaveManager.NowData.TutorialEnd && SaveManager.NowData.TryNum >= 1)
        {
            // Reached only when the dream branch was skipped; before the tutorial ends, any try
            // from the first onward starts it.
            FieldSystem.instance.TutorialStart();
        }
    }

    public void BedStart()
    {
        NowOn = false;
        bStart = true;
        FieldSystem.instance.MainCamera.gameObject.SetActive(true);  
        // LucyRoomStartAni is skipped after a QuickRestart and when MainArkCode is not set.
        if (!Restart && MainArkCode != null)
        {
            MainArkCode.LucyRoomStartAni.SimplePlay();
        }

        if (IsDream1)
        {
            // The dream map built in GameoverEnd is switched on only now, after the camera is back
            // on.
            DreamMapObject.SetActive(true);
            DreamMapObject.GetComponent<MapChange>().GoMap(true);  
            FieldSystem.instance.NowMap.MapSound();    
        }
        else if (GameClearRestart && SaveManager.NowData.storydata.MainStoryProgress == 1)
        {
            // After the first ending restart the field camera goes back off while the endless
            // object shows, and progress moves from 1 to 2, so this branch does not run again.
            FieldSystem.instance.MainCamera.gameObject.SetActive(false);
            SaveManager.NowData.storydata.MainStoryProgress++;
            UIManager.InstantiateActive(Endlessob);
            SaveManager.savemanager.Save();
        }
    }
}
