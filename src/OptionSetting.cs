using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GameDataEditor;
using I2.Loc;
using UnityEngine.SceneManagement;
using DarkTonic.MasterAudio;

/// <summary>
/// Holds references to the main and gameplay option panels.
/// </summary>
public class OptionSetting : MonoBehaviour
{
    public GameObject MainOptions;
    public GameObject GamePlayOptions;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
