using DarkTonic.MasterAudio;
using DG.Tweening;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

public class MainSceneScript : MonoBehaviour
{

    private bool MenuFlag = false;
    private bool Startflag = false;


    public Animator UI, Cam;
    public TextMeshProUGUI StartGameText;
    public TextMeshProUGUI Version;

    public Canvas MainCanvas;

    public GameObject SceneFirst, SceneError, SceneFirst_Error;
    public Camera Scene1Cam_first, Scene2Cam_error, Scene3Cam_firsterror;

    public Image Logo;
    public Material LogoChangedMaterial;

    // Start is called before the first frame update
    void Start()
    {
        SceneFirst.SetActive(false);
        SceneError.SetActive(false);
        SceneFirst_Error.SetActive(false);


        if (SaveManager.savemanager.TempSave != null)
        {
            if (SaveManager.savemanager.TempSave.Party.Count != 0)
            {
                StartGameText.text = ScriptLocalization.UI_Main.Continue;
            }
        }

        Version.text = Application.version;


        StartCoroutine(StartDelay());


    }

    public IEnumerator StartDelay()
    {
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        MasterAudio.PlaySound("MainMenu");

        SceneFirst.SetActive(true);
        MainCanvas.worldCamera = Scene1Cam_first;

        Cam = MainCanvas.worldCamera.transform.parent.GetComponent<Animator>();


    }


    public IEnumerator StartFlag()
    {
        yield return new WaitForSeconds(2f);
        LoadManager.Ins.ScreenFade.Fade = true;
        StartCoroutine(LoadManager.Ins.LoadFade("Load"));
        yield return null;
    }

    private void Update()
    {
        if (!MenuFlag && Input.anyKeyDown)
        {
            MenuFlag = true;
            UI.SetBool("Start", true);
        }
    }



    public void GameStart()
    {
        if (!Startflag)
        {
            MasterAudio.StopAllOfSound("MainMenu");
            Startflag = true;
            Cam.Play("StartCam");
            UI.Play("EnterLoad");
            StartCoroutine(StartFlag());
        }
    }

    public void Option()
    {
        UIManager.OpenOption();
    }

    public void QuitGame()
    {
#if UNITY_EDITOR
        UnityEditor.EditorApplication.isPlaying = false;
#else
                        Application.Quit();
#endif
    }

    public void CraditOpen()
    {
        UI.SetBool("Cradit", true);
    }

    public void CraditBack()
    {
        UI.SetBool("Cradit", false);
    }
    public void LanguageButton()
    {
        UIManager.MainOptionOut = true;
        StartCoroutine(Lang());
    }

    public IEnumerator Lang()
    {
        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("MainOption", UnityEngine.SceneManagement.LoadSceneMode.Additive);
        OptionSetting Temp = GameObject.Find("OptionSetting").GetComponent<OptionSetting>();
        Temp.MainOptions.SetActive(false);
        Temp.GamePlayOptions.SetActive(true);
        Temp.GamePlayOptions.GetComponent<GamePlayOption>().Open();
    }
}
