using UnityEngine;

public class PosZero : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Snaps to the parent's origin once at start; later moves are not undone.
        transform.localPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
