/*
 * Plays the card in and out animations and drifts the first child vertically each frame by
 * YRand/1000; Draw picks YRand in -3..3, so the drift is at most 0.003 units per frame.
 */
using UnityEngine;

public class CardAniView : MonoBehaviour
{
    public Animator Ani;

    public float YRand;
    public void Update()
    {
        transform.GetChild(0).Translate(0, YRand / 1000, 0);
    }

    public void Draw()
    {
        YRand = UnityEngine.Random.Range(-3f, 3f);

        transform.localPosition = Vector3.zero;
        Ani.Play("CardOut");
    }
    public void Input()
    {
        transform.localPosition = Vector3.zero;
        Ani.Play("CardIn");
    }
    public void SelfDestroy()
    {
        Destroy(gameObject);
    }
}
