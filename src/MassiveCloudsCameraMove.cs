/*
 * Moves this transform along its own forward, right and up axes while W/S, D/A and E/Q are held.
 */
using UnityEngine;

public class MassiveCloudsCameraMove : MonoBehaviour
{
    /// <summary>
    /// Distance added per frame, not per second, so speed rises with frame rate; 100 at 60 fps is
    /// 6000 units a second.
    /// </summary>
    public float velocity = 100;
    // Start is called before the first frame update
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

        // Keys are checked independently, so opposite keys cancel and combined keys add into a
        // diagonal step.
        if (Input.GetKey("w"))
        {
            transform.position +=
                transform.forward * velocity;
        }
        if (Input.GetKey("a"))
        {
            transform.position -=
                transform.right * velocity;
        }
        if (Input.GetKey("s"))
        {
            transform.position -=
                transform.forward * velocity;
        }
        if (Input.GetKey("d"))
        {
            transform.position +=
                transform.right * velocity;
        }
        if (Input.GetKey("e"))
        {
            transform.position +=
                transform.up * velocity;
        }
        if (Input.GetKey("q"))
        {
            transform.position -=
                transform.up * velocity;
        }
    }
}
