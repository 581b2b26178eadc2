using UnityEngine;

/// <summary>
/// Holds the layout and event object references for an event dialog.
/// </summary>
public class EventDialog : MonoBehaviour
{
    public GameObject Layout;
    public GameObject LayoutObject;

    public EventObject EO;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

}
