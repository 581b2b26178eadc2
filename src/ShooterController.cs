/*
 * Fires a copy of projectile from this object's position and rotation on left click, and each
 * frame turns the object toward the point under the mouse.
 */
using UnityEngine;

public class ShooterController : MonoBehaviour
{
    public GameObject projectile;
    private Vector3 mouseWorldPosition;
    public float rotationSpeed = 15f;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Instantiate(projectile, gameObject.transform.position, gameObject.transform.rotation);
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out var hit))
        {
            mouseWorldPosition = hit.point;
        }
        // When the ray misses, mouseWorldPosition keeps its last hit, or the zero vector before
        // any hit. Lerp moves rotationSpeed*deltaTime of the way each frame, e.g. 15*0.016=0.24;
        // at 0.1 s frames 1.5 is clamped to 1 and it snaps.
        Quaternion toRotation = Quaternion.LookRotation(mouseWorldPosition - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, toRotation, rotationSpeed * Time.deltaTime);
    }
}
