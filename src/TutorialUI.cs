/*
 * Tutorial popups and the watchers that close them. Several Clear components poll a game condition
 * every frame and play Tutorial_Off on their Animator once it holds. TutorialObject is set up by
 * Init from a Tutorial setting and shows its Contents one entry at a time: each call to Out shows
 * the next entry, and after the last one it plays Tutorial_Off. Its Update calls Out on the key
 * input that the setting's ClearType names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Video;
using Michsky.UI.Heat;


public class Tutorial1Clear : MonoBehaviour
{
    public Animator MyAni;
    private void Update()
    {
        // The check runs every frame, so Play is called again on each frame while the count stays
        // at 60 or more.
        if (FieldSystem.instance.Playercontrol.HorrorBattleCount >= 60)
        {
            MyAni.Play("Tutorial_Off");
        }
    }
}

public class Tutorial5Clear : MonoBehaviour
{
    public Animator MyAni;
    private void Update()
    {
        // The null check keeps this from failing when BattleSystem.instance is null outside
        // battle.
        if (BattleSystem.instance != null && BattleSystem.instance.SelectedSkill != null)
        {
            MyAni.Play("Tutorial_Off");
        }
    }
}

public class Tutorial6Clear : MonoBehaviour
{
    public Animator MyAni;
    private void Update()
    {
        if (BattleSystem.instance.EnemyCheck)
        {
            MyAni.Play("Tutorial_Off");
        }
    }
}

public class Tutorial7Clear : MonoBehaviour
{
    public Animator MyAni;
    public void Update()
    {
    }
}

public class Tutorial8Clear : MonoBehaviour
{
    public Animator MyAni;
    public void Update()
    {
    }
}


public class Tutorial8_5Clear : MonoBehaviour
{
    public Animator MyAni;
    public GameObject nextAct;
    public bool is8_5, is9;
    bool clickon;

    /// <summary>
    /// Runs as a coroutine: nextAct is hidden for half a second of real time, which still passes
    /// while timeScale is zero, then shown and input accepted.
    /// </summary>
    IEnumerator Start()
    {
        nextAct.SetActive(false);
        yield return new WaitForSecondsRealtime(0.5f);
        nextAct.SetActive(true);
        clickon = true;
        yield return null;
    }

    public void Update()
    {
        // clickon stays false until the delay ends, so keys pressed in the first 0.5 s are
        // ignored.
        if(clickon && Input.anyKeyDown)
        {
            MyAni.Play("Tutorial_Off");
            if(is8_5)
            {

            }
            if (is9)
            {

            }
        }

    }
}

public class Tutorial10Clear : MonoBehaviour
{
    public Animator MyAni;
    private void Update()
    {
        // Reads the first party member, so Party must hold at least one entry.
        if (PlayData.TSavedata.Party[0].BasicSkill != null)
        {
            MyAni.Play("Tutorial_Off");
        }
    }
}

public class Tutorial13Clear : MonoBehaviour
{
    public Animator MyAni;

    private void Update()
    {
        if (FieldSystem.instance.FieldTarget)
        {
            MyAni.Play("Tutorial_Off");
        }
    }
}

public class TutorialObject : UI
{
    Tutorial Setting;
    TextMeshProUGUI TextUI;
    Animator MyAni;
    public GameObject ButtonObject;
    public GameObject BlockRay;
    public RectTransform Window;
    public RawImage MyImage;
    VideoPlayer MyVideo;
    int SetNum;
    
    /// <summary>
    /// Must run before Update or Out, since both read the Setting, MyAni and TextUI fields set
    /// here. With ClickSkip off the button and ray blocker are hidden; with it on, PlayerStop is
    /// added and rays are blocked. An OPENSTAT setting then adds PlayerStop again and hides both.
    /// </summary>
    public void Init(Tutorial Tuto)
    {
        TextUI = GetComponentInChildren<TextMeshProUGUI>();
        MyAni = GetComponent<Animator>();
        MyVideo = GetComponentInChildren<VideoPlayer>();
        Setting = Tuto;
        if (!Tuto.ClickSkip)
        {
            ButtonObject.SetActive(false);
            BlockRay.SetActive(false);
        }
        else
        {
            gameObject.AddComponent<PlayerStop>();
            BlockRay.SetActive(true);
        }

        if (Setting.ClearType == TUTORIALCLEARTYPE.OPENSTAT)
        {
            gameObject.AddComponent<PlayerStop>();
            ButtonObject.SetActive(false);
            BlockRay.SetActive(false);
        }


        // Shows the first entry straight away.
        Out();
    }

    public void Out()
    {
        // SetNum counts entries already shown; once it reaches Contents.Count the window closes
        // instead, so an empty Contents closes it during Init.
        if(SetNum >= Setting.Contents.Count)
        {
            MyAni.Play("Tutorial_Off");
            return;
        }
        // Rebind resets the Animator so Tutorial_On replays from its start for each entry.
        MyAni.Rebind();
        MyAni.Play("Tutorial_On");
        TextUI.text = Setting.Contents[SetNum].Text_I2;
        float size = 0;

        size = TextUI.preferredHeight;

        // A video takes precedence over a sprite when both are set.
        if(Setting.Contents[SetNum].UseVideo != null)
        {
            MyAni.Rebind();
            MyAni.Play("Tutorial_VideoOn");
            // Height is text height plus 525 for media plus 80: a 100-unit text with a video gives
            // 100+525+80 = 705.
            size += 525;
            MyVideo.clip = Setting.Contents[SetNum].UseVideo;
            MyVideo.gameObject.SetActive(true);
            MyVideo.Play();
        }
        else if(Setting.Contents[SetNum].UseSprite != null)
        {
            size += 525;
            MyImage.texture = Setting.Contents[SetNum].UseSprite;
            MyVideo.gameObject.SetActive(true);
        }
        else
        {
            MyVideo.gameObject.SetActive(false);
        }
        Window.sizeDelta = new Vector2(Window.sizeDelta.x, size + 80); 
        // Advances only after the current entry is shown, so the next call reads the following
        // entry.
        SetNum++;
    }

    public void Update()
    {
        // MOVE uses GetKey, so Out fires every frame a movement key is held and can pass several
        // entries in one press; INTERECT and OPENSTAT use GetKeyDown and advance once per press.
        switch (Setting.ClearType)
        {
            case TUTORIALCLEARTYPE.MOVE:
                if(Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
                {
                    Out();
                }
                break;
            case TUTORIALCLEARTYPE.INTERECT:
                if (Input.GetKeyDown(KeyCode.E))
                {
                    Out();
                }
                break;
            case TUTORIALCLEARTYPE.OPENSTAT:
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    // Opens the character stats before advancing.
                    UIManager.CharstatOpen();
                    Out();
                }
                break;
        }
    }
}
