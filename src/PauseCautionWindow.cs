/*
 * Confirmation popup: init shows the message in red and stores the action, Apply runs that action
 * and destroys the popup, and Cancel destroys it without running anything.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;
using DG.Tweening;
using SO;
using GameDataEditor;
using I2.Loc;


public class PauseCautionWindow : MonoBehaviour
{
    public delegate void ApplyDel();
    public ApplyDel ApplyDelegate;
    public TextMeshProUGUI Desc;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Disabling the popup, for example with its parent, destroys it as a cancel.
    /// </summary>
    void OnDisable()
    {
        Cancel();
    }

    public void init(string Descs,ApplyDel del)
    {
        Desc.text = "<color=red>"+Descs;
        ApplyDelegate = del;
    }

    public void Cancel()
    {
        Destroy(this.gameObject);
    }
    public void Apply()
    {
        // init must run first; Apply invokes whatever delegate it stored.
        ApplyDelegate();
        Destroy(this.gameObject);
    }
}
