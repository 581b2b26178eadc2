/*
 * Opens the book event window from its prefab and passes it this object and the event object.
 */
using UnityEngine;

public class Event_Book : MonoBehaviour
{
    public EventObject MyEventObj;
    public GameObject WindowOB;
    public Event_BookEvent EventWindow;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void WindowOpen()
    {
        EventWindow = UIManager.InstantiateActive(WindowOB).GetComponent<Event_BookEvent>();
        EventWindow.Init(MyEventObj, this);
    }
}
