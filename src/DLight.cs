/*
 * Feeds colour, radius, draw flags and sort order to every LOSRadialLight under this object. In
 * play mode or a built player, the shown colour (SaveColor) eases toward LightColor while LightOn
 * and fades its alpha to zero when off. In the editor outside play mode, values are copied
 * straight across with no easing.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DLight : MonoBehaviour {
    public Color LightColor;
    public float Radius;
    public bool LightOn = true;
    public float smoothtime = 0.05f;
    /// <summary>
    /// SmoothDamp velocity state; CV and CF must persist across frames as fields for the easing to
    /// be smooth.
    /// </summary>
    Vector3 CV = new Vector3();
    /// <summary>
    /// Starts as transparent black, so a light eases in from nothing when play begins.
    /// </summary>
    Color SaveColor;
    float CF;
    ObjectSort Sort;
    public bool InstasceDraw;
    public bool PlayerLight;
    bool BeforeOn;
    public MeshRenderer[] lights;
    void Start () {
        if(transform.GetComponentInParent<ObjectSort>() != null)
        {
            Sort = transform.parent.GetComponentInParent<ObjectSort>();
        }
    }
    public void OnEnable()
    {
       
    }
    void Update () {
        // True in built players and in editor play mode; false only in the editor while not
        // playing.
        if ((!Application.isEditor || Application.isPlaying))
        {
            float CurA;
            if (LightOn)
            {
                // Easing stops once SaveColor equals LightColor exactly. Alpha is eased separately
                // with its own velocity CF.
                if (!LightColor.Equals(SaveColor))
                {
                    Vector3 Col;
                    Col = Vector3.SmoothDamp(Misc.ColorToVector3(SaveColor), Misc.ColorToVector3(LightColor), ref CV, smoothtime);
                    CurA = Mathf.SmoothDamp(SaveColor.a, LightColor.a, ref CF, smoothtime);
                    SaveColor.r = Col.x;
                    SaveColor.g = Col.y;
                    SaveColor.b = Col.z;
                    SaveColor.a = CurA;
                }
            }
            if (!LightOn)
            {
                if (SaveColor.a != 0)
                {
                    CurA = Mathf.SmoothDamp(SaveColor.a, 0, ref CF, smoothtime);
                    SaveColor.a = CurA;
                }
            }
            LOS.LOSRadialLight[] Lights = GetComponentsInChildren<LOS.LOSRadialLight>();
            // The listed MeshRenderers are enabled while on; nothing here disables them.
            if (LightOn)
            {
                foreach(MeshRenderer Mr in lights)
                {
                    Mr.enabled = true;
                }
            }
            foreach (LOS.LOSRadialLight CEL in Lights)
            {
                // With InstasceDraw, non-static lights redraw every frame. Otherwise lights redraw
                // only on the frame LightOn changes.
                if (InstasceDraw)
                {
                    if (!CEL.isStatic)
                    {
                        CEL.Draw = true;
                    }
                }
                else
                {
                    if(BeforeOn != LightOn)
                    {
                        CEL.Draw = true;
                    }
                    else { 
                        CEL.Draw = false;
                    }
                }
                // Layer-12 lights of a player light stay white regardless of the eased colour.
                if (CEL.gameObject.layer == 12 && PlayerLight)
                {
                    CEL.color = Color.white;
                }
                else
                {
                    CEL.color = SaveColor;
                }
                CEL.radius = Radius;
                if(Sort != null)
                {
                    CEL.orderInLayer = Sort.Order;
                }
            }
            // Remembered so that the next frame can detect a toggle of LightOn.
            BeforeOn = LightOn;
        }
        else{
            LOS.LOSRadialLight[] Lights = GetComponentsInChildren<LOS.LOSRadialLight>();
            foreach (LOS.LOSRadialLight CEL in Lights)
            {
                // In edit mode, any layer-12 light is forced white, whether or not PlayerLight is
                // set.
                if (CEL.gameObject.layer == 12)
                {
                    CEL.color = Color.white;
                }
                else
                {
                    CEL.color = LightColor;
                }
                CEL.radius = Radius;
            }
        }
    }
}
