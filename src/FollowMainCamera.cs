/*
 * Each frame copies the main camera's position onto this object, skipping frames without one.
 */
using UnityEngine;

public class FollowMainCamera : MonoBehaviour
{

    void Start()
    {
        
    }
    void Update()
    {
        if (Camera.main != null)
        {
            transform.position = Camera.main.transform.position;
        }
    }

    
}
