using UnityEngine;

public class SimpleCameraRotator : MonoBehaviour
{
    public float rotationSpeed = -15;
    
    // Update is called once per frame
    void Update()
    {
        // Turns rotationSpeed degrees per second about Y; the default -15 turns 15 degrees per
        // second in the negative direction.
        gameObject.transform.Rotate(0, Time.deltaTime * rotationSpeed, 0);
    }
}
