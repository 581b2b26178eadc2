/*
 * Opens the healing window and holds First, which HealingEvent reads: when false the next use is
 * free, and when true it charges 800 gold.
 */
using I2.Loc;
using UnityEngine;

public class Healing : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public HealingEvent EventWindow;
    public bool First;

    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<HealingEvent>();
        EventWindow.Init(MyEventObj, this);
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
