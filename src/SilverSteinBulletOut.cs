using UnityEngine;

public class SilverSteinBulletOut : MonoBehaviour
{
    public float XRand;

    // Start is called before the first frame update
    void Start()
    {
        // Chosen once at start, so each bullet keeps one sideways speed for its whole life.
        XRand = Random.Range(-15.0f, 15.0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves per frame with no delta time, so speed depends on frame rate; for example, 15
        // gives 0.01875 units per frame.
        transform.Translate(XRand / 800, 0, 0);
    }
}
