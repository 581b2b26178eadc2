/*
 * Each frame, eases the camera toward a point six units from the followed transform, on the line
 * from that transform to the camera, and turns it slowly toward a spot five units ahead of the
 * target.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    [SerializeField] private Transform follow;
    [SerializeField] private bool lockPitch = true;

    private Vector3 velocity = Vector3.zero;

    // Start is called before the first frame update
    void Start() {

    }
    // Update is called once per frame
    void Update()
    {

        var offset = follow.position - transform.position;

        // If the camera sits exactly on the target, offset normalizes to zero and the target
        // position becomes the followed position itself.
        var targetPosition = follow.position - offset.normalized * 6f;

        var currentLook = transform.position + transform.forward * 5.0f;
        var targetLook = follow.position + follow.forward * 5.0f;
        if (lockPitch)
        {
            targetLook.y = transform.position.y;
        }


        transform.LookAt(Vector3.Lerp(
            currentLook,
            targetLook,
            0.1f * Time.deltaTime
        ));

        transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, 1);
    }
}
