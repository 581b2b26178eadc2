/*
 * Runs an ending sequence. Start fills the text with TempText repeated 200 times, plays the video
 * and fades the image in. The coroutine waits 9 real seconds, plays the camera clip, waits 0.5
 * seconds and shows LastScene. After 4 more seconds it sets flag, so Update then quits the
 * application on any key.
 */
using I2.Loc;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class EndlessScene : UI
{
    public VideoPlayer FirstClearRestartScene;
    public string TempText;
    public TextMeshProUGUI TPro;
    public GameObject LastScene;
    public RawImage render;
    public override void Start()
    {
        for (int i = 0; i < 200; i++)
        {
            TPro.text += TempText;
        }
        FirstClearRestartScene.Play();
        StartCoroutine(FirstEndingSceneEnd());
        render.CrossFadeAlpha(1, 1, true);
        base.Start();
    }
    public IEnumerator FirstEndingSceneEnd()
    {
        // Realtime waits keep the timing even when timeScale is zero.
        yield return new WaitForSecondsRealtime(9);
        UIManager.inst.UIcameraAni.Play("UI_VoiceRecordEnd");
        yield return new WaitForSecondsRealtime(0.5f);
        LastScene.SetActive(true);
        yield return new WaitForSecondsRealtime(4);
        flag = true;
    }
    bool flag;
    private void Update()
    {
        if (flag)
        {
            if (Input.anyKey)
            {
                Application.Quit();
            }
        }
    }
}
