/*
 * Gives a UI Image its own material from a loaded shader and pushes the tint color to it on every
 * physics step. Until init runs, every other method does nothing, because each one checks for a
 * null material.
 */
using UnityEngine;

public class CharShader : MonoBehaviour
{
    public Material MyMat;
    public float FlashTime = 0;
    public Color BColor = Color.black;
    // Start is called before the first frame update
    void Start()
    {
    }
    public virtual void init()
    {
        MyMat = new Material(Resources.Load<Shader>("Materials/TextShader"));
        GetComponent<UnityEngine.UI.Image>().material = MyMat;
        // Keeps the black RGB but makes the tint fully transparent.
        BColor.a = 0;
    }
    public virtual void FixedUpdate()
    {
        if(MyMat != null)
        {
            MyMat.SetColor("_tintColor", BColor);
        }
    }
    public virtual void FlashOn()
    {
        if (MyMat != null)
        {
            MyMat.SetFloat("_Flash", 1f);
        }
    }
    public virtual void FlashOff()
    {
        if (MyMat != null)
        {
            MyMat.SetFloat("_Flash", 0f);
        }
    }
    public void HitFlash()
    {
        FlashOn();
    }
}
