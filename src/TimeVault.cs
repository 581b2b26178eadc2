/*
 * Opens the vault window, instantiating WindowOB through UIManager and handing its TimeVaultEvent
 * this event object and component.
 */
using UnityEngine;

using DarkTonic.MasterAudio;

public class TimeVault : MonoBehaviour {
    public EventObject MyEventObj;

    public GameObject WindowOB;

    public TimeVaultEvent EventWindow;

    public bool First;

    public void WindowOpen() {
            EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<TimeVaultEvent>();
            EventWindow.Init(MyEventObj, this);
    }
}
