/*
 * Drives the clock memory cutscene. ClockScene spawns the clock object behind a black fade. Clock
 * pauses the text dialogue, plays a glitch, shows Memory1 and holds on black before handing over
 * to Story_8. SceneEnd fades out, destroys the spawned clock, ends Story_8 and starts ArkCode's
 * Lucy room prologue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Story_7 : MonoBehaviour
{
    public GameObject Memory1;
    public GameObject ClockT;
    public CutSceneMain Story_8;
    public ArkCode MainArk;

    GameObject _ClockT;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Clock()
    {
        UIManager.inst.TextDialogue.Pause();
        StartCoroutine(_Clock());
    }
    public IEnumerator _Clock()
    {
        UIManager.inst.UIcameraAni.Play("UI_Glich");
        yield return new WaitForSecondsRealtime(0.4f);
        UIManager.InstantiateActive(Memory1);
        yield return new WaitForSecondsRealtime(1f);
        // FadeColorAni is disabled while its image is held black for one second. It is re-enabled
        // and set black again after a physics step, so the fade-in starts from black.
        UIManager.inst.FadeColorAni.enabled = false;
        UIManager.inst.FadeColorAni.GetComponent<Image>().color = Color.black;
        yield return new WaitForSecondsRealtime(1f);
        UIManager.inst.FadeColorAni.enabled = true;
        yield return new WaitForFixedUpdate();
        UIManager.inst.UIcameraAni.Play("UIDefult");
        UIManager.inst.FadeColorAni.GetComponent<Image>().color = Color.black;
        yield return StartCoroutine(UIManager.inst.FadeBlack_In(1));

        yield return new WaitForSecondsRealtime(1f);
        Story_8.PlayDialogue();
    }
    public void SceneEnd()
    {
        FieldSystem.instance.StartCoroutine(_SceneEnd());
    }
    public IEnumerator _SceneEnd()
    {
        yield return StartCoroutine(UIManager.inst.FadeBlack_Out(0.7f));
        // _ClockT is the instance created in _ClockScene.
        Destroy(_ClockT);
        Story_8.CutSceneEnd();
        MainArk.LucyRoomEvent();
    }

    public void ClockScene()
    {
        StartCoroutine(_ClockScene());
    }
    public IEnumerator _ClockScene()
    {
        yield return StartCoroutine(UIManager.inst.FadeBlack_Out());
        _ClockT = Instantiate(ClockT);
        yield return new WaitForSecondsRealtime(2f);
        yield return StartCoroutine(UIManager.inst.FadeBlack_In());
    }
}
