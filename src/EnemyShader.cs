/*
 * Applies the CharShader flow to an enemy sprite. init puts a separate shader material on the
 * SpriteRenderer, FixedUpdate also pushes Tint as the main color, and flashing recolors the tint
 * instead of setting a shader float.
 */
using UnityEngine;

public class EnemyShader : CharShader
{
    public Color OriginColor;
    public Color Tint;
    // Start is called before the first frame update
    void Start()
    {

    }
    public override void init()
    {
        MyMat = new Material(Resources.Load<Shader>("Materials/RealTextShader"));
        GetComponent<SpriteRenderer>().material = MyMat;
        BColor.a = 0;
        OriginColor = Color.black;
    }
    public override void FixedUpdate()
    {
        if (MyMat != null)
        {
            MyMat.SetColor("_tintColor", BColor);
            MyMat.SetColor("_Color", Tint);
        }
    }
    public override void FlashOn()
    {
        BColor = Color.white;
        // Alpha stays zero in both flash states, as init set it.
        BColor.a = 0;
        
    }
    public override void FlashOff()
    {
        BColor = OriginColor;
        BColor.a = 0;
    }
}
