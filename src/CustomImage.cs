/*
 * Sets up the same material as CharShader, but as an Image subclass. init creates the material and
 * assigns it to the Image found on this object, FixedUpdate pushes the tint, and the flash methods
 * set a shader float. GetModifiedMaterial passes the base result through unchanged.
 */
using UnityEngine;

public class CustomImage : UnityEngine.UI.Image
{
    public Material MyMat;
    public float FlashTime = 0;
    public Color BColor = Color.black;
    public virtual void init()
    {
        MyMat = new Material(Resources.Load<Shader>("Materials/TextShader"));
        GetComponent<UnityEngine.UI.Image>().material = MyMat;
        BColor.a = 0;
    }
    public void FixedUpdate()
    {
        if (MyMat != null)
        {
            MyMat.SetColor("_tintColor", BColor);
        }
    }
    public void FlashOn()
    {
        if (MyMat != null)
        {
            MyMat.SetFloat("_Flash", 1f);
        }
    }
    public void FlashOff()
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
    public override Material GetModifiedMaterial(Material baseMaterial)
    {
        var modifiedMaterial = base.GetModifiedMaterial(baseMaterial);
        
        return modifiedMaterial;
    }
}
