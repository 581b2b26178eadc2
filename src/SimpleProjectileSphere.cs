using UnityEngine;

public class SimpleProjectileSphere : MonoBehaviour
{
    public float force;
    private Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // A single push is applied at spawn, and the sphere is destroyed 2.5 seconds later whether
        // it hits or not.
        rb.AddForce(transform.forward * force);
        Destroy(gameObject, 2.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
