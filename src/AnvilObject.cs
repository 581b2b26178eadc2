/*
 * Opens the anvil window from its prefab and passes in this anvil. The NotSale flag stays here, so
 * a spent discount outlasts each window.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class AnvilObject : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public AnvilEvent EventWindow;
    public bool NotSale = false;
    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<AnvilEvent>();
        EventWindow.Init(MyEventObj, this);
    }
}
