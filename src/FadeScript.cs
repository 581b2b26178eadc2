using UnityEngine;

public class FadeScript : MonoBehaviour
{
    public bool Fade;
    public float Alpha;
    public float FadeFrame;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void FixedUpdate()
    {
        if (Fade)
        {
            // Alpha moves by 1/FadeFrame each physics step and is clamped to 0..1. With FadeFrame
            // 50, a full fade takes 50 steps.
            Alpha += 1 / FadeFrame;

            if (Alpha >= 1)
                Alpha = 1;
        }
        else
        {
            Alpha -= 1 / FadeFrame;

            if (Alpha <= 0)
                Alpha = 0;
        }
    }   
}
