/*
 * Runs the prologue's opening dialogue and the blur exit that follows it. Active starts the
 * dialogue and keeps the window that will be closed. Blurstart plays the blur, fades to black,
 * deletes that window, restores the default camera animation and sets End.
 */
using DG.Tweening;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Story_Zero : MonoBehaviour
{
    public Dialogue mydial;

    UI back;
    public bool End;

    public void Active(UI backwindow)
    {
        // 대화상자 선택
        mydial.Activate();
        back = backwindow;
    }
    public void Blurstart()
    {
        // Hosted on UIManager, so the coroutine does not depend on this object staying active.
        // Active must run first so that back is set.
        UIManager.inst.StartCoroutine(_Blur());
    }
    IEnumerator _Blur()
    {
        yield return new WaitForSecondsRealtime(2);
        UIManager.inst.UIcameraAni.Play("UI_Story0Blur");

        yield return new WaitForSecondsRealtime(3);
        yield return UIManager.inst.StartCoroutine(UIManager.inst.FadeBlack_Out(0.5f));
        // 창 끄기
        back.Delete();

        // 몇 초 후
        yield return new WaitForSecondsRealtime(4);
        UIManager.inst.UIcameraAni.Play("UIDefult");

        End = true;
    }
}
