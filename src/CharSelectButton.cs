using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Doozy.Engine;
using Doozy.Engine.UI;
using GameDataEditor;
using Botanist;

/// <summary>
/// Links a button to a character; it has no behaviour yet.
/// </summary>
public class CharSelectButton : MonoBehaviour
{
    public GameObject Input;
    public Character MyInfo;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void TapButton()
    {

    }
}
