/*
 * Drives the game's time scale and picks which hit-reaction animation to play.
 */
using UnityEngine;

public class TimeScale : MonoBehaviour
{
    public Animator ani;
    public float TimeS;
    public bool Hard;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Applying TimeS every frame overrides any other Time.timeScale change. Clearing Hard lets
        // DeadelyHit block the lighter hits only until the next Update.
        Hard = false;
        Time.timeScale = TimeS;
    }

    public void NomalHit()
    {
        if (!Hard)
        {
            // Also skips while the HitHard state is playing on layer 0, so a heavy hit is not cut
            // short.
            if (!ani.GetCurrentAnimatorStateInfo(0).IsName("HitHard"))
            {
                ani.Play("HitNomal");
            }
        }
    }
    public void DeadelyHit()
    {
            ani.Play("HitHard");
            Hard = true;
    }
    public void HitAlly()
    {
        if (!Hard)
        {
            if (!ani.GetCurrentAnimatorStateInfo(0).IsName("HitHard"))
            {
                ani.Play("HitEnemy");
            }
        }
    }
}
