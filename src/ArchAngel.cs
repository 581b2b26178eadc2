/*
 * Opens the prayer window from its prefab. First lives here, so the spent free use persists across
 * windows.
 */
using I2.Loc;
using Spine;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class ArchAngel : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public ArchAngelEvent EventWindow;
    public bool First = false;
    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<ArchAngelEvent>();
        EventWindow.Init(MyEventObj, this);
    }
    void Start()
    {

    }

    void Update()
    {
        
    }
}
