/*
 * Plays a voice-record dialogue scene. VoiceStart runs _Voice, which fades the Ambi bus to
 * silence, runs FadeBlack_Out, turns on the letterbox and activates the dialogue with skipping
 * off, then allows Escape to end it. VoiceEnd undoes this: FadeBlack_In, letterbox off, the end
 * camera clip, Ambi back to volume 1, story music and loops stopped, glitch and background
 * cleared, dialogue stopped. BG0 to BG2, Gl and GlEnd swap the background and glitch flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;


public class VoiceR : MonoBehaviour
{
    public List<Dialogue> DialogueScripts;
    /// <summary>
    /// Set only at the end of _Voice, so Escape during its two one-second waits does nothing;
    /// VoiceEnd clears it.
    /// </summary>
    private bool VoiceRStarted = false;

    public Sprite _BG0 = null;
    public Sprite _BG1 = null;
    public Sprite _BG2 = null;
    public List<Sprite> RecordImages;


    void Start()
    {      
    }

    void Update()
    {
        if(VoiceRStarted)
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                VoiceEnd();
            }
        }
    }

    public void VoiceEnd()
    {
        VoiceRStarted = false;
        StartCoroutine(UIManager.inst.FadeBlack_In(1f));
        UIManager.inst.LetterBoxOn = false;
        UIManager.inst.UIcameraAni.Play("UI_VoiceRecordEnd");
        MasterAudio.FadeBusToVolume("Ambi", 1f, 1f);
        MasterAudio.StopBus("StoryBGM");
        MasterAudio.StopBus("StoryBGM");
        MasterAudio.StopAllOfSound("SE_NoiseLoop");
        MasterAudio.StopAllOfSound("Ambi_LabAmbi");
        GlEnd();
        BGEnd();
        UIManager.inst.TextDialogue.StopAllCoroutines();
        UIManager.inst.TextDialogue.Deactivate();
    }

    public IEnumerator _Voice(Dialogue dial)
    {
        MasterAudio.FadeBusToVolume("Ambi", 0f, 1f);
        yield return StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
        UIManager.inst.LetterBoxOn = true;
        yield return new WaitForSecondsRealtime(1f);
        dial.Activate();
        UIManager.inst.TextDialogue.NoSkip = true;
        yield return new WaitForSecondsRealtime(1f);
        VoiceRStarted = true;
    }

    public void VoiceStart(Dialogue dial)
    {
        StartCoroutine(_Voice(dial));
    }

    public void VoiceStartUI()
    {
        UIManager.inst.UIcameraAni.Play("UI_VoiceRecordStart");
    }

    public void BG0()
    {
        UIManager.inst.TextDialogue.BG.sprite = _BG0;
        UIManager.inst.TextDialogue.BG.SetNativeSize();
    }
    public void BG1()
    {
        UIManager.inst.TextDialogue.BG.sprite = _BG1;
        UIManager.inst.TextDialogue.BG.SetNativeSize();
    }
    public void BG2()
    {
        UIManager.inst.TextDialogue.BG.sprite = _BG2;
        UIManager.inst.TextDialogue.BG.SetNativeSize();
    }

    /// <summary>
    /// Resets the dialogue background to the dialogue's Alpha sprite.
    /// </summary>
    public void BGEnd()
    {
        UIManager.inst.TextDialogue.BG.sprite = UIManager.inst.TextDialogue.Alpha;
    }

    public void Gl()
    {
        UIManager.inst.UIcameraAni.SetBool("VoiceGlitchOn", true);
    }

    public void GlEnd()
    {
        UIManager.inst.UIcameraAni.SetBool("VoiceGlitchOn", false);
    }

}
