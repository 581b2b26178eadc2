/*
 * Repeatedly launches this object forward from pivot. Every repeatingTime seconds it snaps back to
 * pivot at full speed, and each frame its speed is multiplied by drug, so a value below 1 slows it
 * between resets.
 */
using UnityEngine;

public class FrontMover : MonoBehaviour
{

    public Transform pivot;
    public ParticleSystem effect;

    public float speed = 15f;
    public float drug = 1f;
    public float repeatingTime = 1f;

    private float startSpeed;

    void Start()
    {
        InvokeRepeating("StartAgain", 0f, repeatingTime);
        effect.Play();
        startSpeed = speed;
    }

    void StartAgain()
    {
        startSpeed = speed;
        transform.position = pivot.position;
    }

    void Update()
    {
        startSpeed = startSpeed * drug;
        transform.position += transform.forward * (startSpeed * Time.deltaTime);
    }


}
