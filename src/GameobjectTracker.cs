using UnityEngine;

public class GameobjectTracker : MonoBehaviour
{
    public GameObject TrackObject;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // While TrackObject is unset or destroyed, this object stays where it last was.
        if (TrackObject != null)
        {
            transform.position = TrackObject.transform.position;
        }
    }
}
