using UnityEngine;

/// <summary>
/// Moves the sprite sideways by a fixed 0.01 units every frame, so drift speed depends on frame
/// rate.
/// </summary>
public class Fog : MonoBehaviour
{
    public bool rev;

    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // When rev is set the fog drifts left, otherwise right.
        if (rev)
            transform.position += new Vector3(-0.01f, 0);
        else
            transform.position += new Vector3(0.01f, 0);
    }
}
