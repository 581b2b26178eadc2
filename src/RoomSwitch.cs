/*
 * Each Use toggles the room light. Off plays LightOff with fog alpha 0.8 and intensity 0.35; on
 * restores alpha 0.5 and intensity 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomSwitch : MonoBehaviour
{
    public bool LightOut;
    public Animator LightAni;
    public DLight Lamp;
    public StageMapChange Map;
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void Use()
    {
        LightOut = !LightOut;
        if (LightOut)
        {
            LightAni.Play("LightOff");
            Map.FogColor = new Color(0, 0, 0, 0.8f);
            Lamp.LightOn = false;
            Map.Intensity = 0.35f;
        }
        else
        {
            LightAni.Play("LightOn");
            Map.FogColor = new Color(0, 0, 0, 0.5f);
            Lamp.LightOn = true;
            Map.Intensity = 0f;
        }
    }
}
