/*
 * Holds one map's look and sound settings and applies them to the shared FieldSystem. Start moves
 * the object under FieldSystem's FieldMap. MapSound keeps or switches the ambient loop on the Ambi
 * bus. UpdateCam copies the fog color, camera pose and projection, screen overlay, vignette, bloom
 * and player light settings onto the field cameras and the player controller.
 */
using DarkTonic.MasterAudio;
using Jaltavia;
using System.Collections.Generic;
using UnityEngine;

public class StageMapChange : MonoBehaviour
{
    public Material SkyBox;
    public MassiveCloudsProfile CloudProfile;
    public bool Orthographic;
    public Color Overlay;
    public float Intensity;
    public float BlurDistance;
    public float BlurredCorners;
    public float ChromaticAb;
    public float Vignet;

    public float BloomIntensity;
    public float BloomThreshold;
    /// <summary>
    /// Created on first use in UpdateCam and reused afterwards, so each instance keeps a single 1x1
    /// texture.
    /// </summary>
    Texture2D OverlayTexture;
    public bool VisualStage;
    public bool RunDisable;
    public int MoveSpeed;
    public bool Test;
    [SoundGroup]
    public string BGMSound;
    public float BGMVolme;
    [SoundGroup]
    public string AmbiSound;
    public float AmbiVolme;
    public string MapName;
    public float minPosX = -10f;
    public float maxPosX = 10f;
    public float minPosY = -10f;
    public float maxPosY = 10f;
    public float OrthographicSize = 5f;
    public Color FogColor = new Color(0f, 0f, 0f, 1f);
    /// <summary>
    /// UpdateCam adds 9 on z, so the default camera position becomes (0, 2, 9).
    /// </summary>
    public Vector3 Pos = new Vector3(0f, 2f, 0f);
    public Vector3 Angle = new Vector3(-15f, 0f, 0f);
    public Color PlayerLightColor = new Color(1f, 1f, 1f, 0.7f);
    public bool PlayerLightOn = true;
    public float PlayerLightRadius = 10f;

    // Start is called before the first frame update
    public void Start()
    {
        // Needs FieldSystem.instance to exist when this starts.
        transform.SetParent(FieldSystem.instance.FieldMap.transform);
    }

    private void OnDrawGizmos()
    {
    }


    /// <summary>
    /// Does nothing when AmbiSound is empty. Only the first variation playing on the Ambi bus is
    /// compared: a matching group just takes the new volume, while a different one stops the whole
    /// bus before the new sound plays. Every branch that runs fades the bus to volume 1 over 0.5
    /// seconds.
    /// </summary>
    public void MapSound()
    {
        if (AmbiSound != string.Empty)
        {
            List<SoundGroupVariation> Vars = MasterAudio.GetAllPlayingVariationsInBus("Ambi");
            if (Vars.Count != 0)
            {
                if (Vars[0].SoundGroupName == AmbiSound)
                {
                    Vars[0].AdjustVolume(AmbiVolme);
                    MasterAudio.FadeBusToVolume("Ambi", 1, 0.5f);
                }
                else
                {
                    MasterAudio.StopBus("Ambi");
                    MasterAudio.PlaySound(AmbiSound, AmbiVolme);
                    MasterAudio.FadeBusToVolume("Ambi", 1, 0.5f);
                }
            }
            else
            {
                MasterAudio.PlaySound(AmbiSound, AmbiVolme);
                MasterAudio.FadeBusToVolume("Ambi", 1, 0.5f);
            }
        }
    }

    /// <summary>
    /// Most settings are written every time, but a BlurDistance, BloomIntensity or BloomThreshold
    /// of 0 keeps the camera's current value. Those three therefore cannot be set to zero from
    /// here, while BlurredCorners, ChromaticAb and Vignet can.
    /// </summary>
    public void UpdateCam(FieldSystem Inst)
    {
        Inst.BlockCamera.backgroundColor = FogColor;
        Inst.LightCamera.backgroundColor = FogColor;
        Inst.CameraPos = Pos + new Vector3(0, 0, 9);
        Inst.CameraAngle = Angle;
        var overlay = Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>();
        if (OverlayTexture == null)
        {
            // One ARGB32 pixel with no mipmaps; SetPixel and Apply below refresh its color on
            // every call and upload it to the GPU.
            OverlayTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
        }
        OverlayTexture.SetPixel(0, 0, Overlay);
        OverlayTexture.Apply();
        Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>().texture = OverlayTexture;
        Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>().intensity = Intensity;
        // OrthographicSize is written to every field camera, even when Orthographic is false and
        // the size has no visible effect.
        foreach (Camera cam in Inst.FieldCameras)
        {
            cam.orthographic = Orthographic;
            cam.orthographicSize = OrthographicSize;
        }
        // On a visual stage the block light draws on the Fog sorting layer and the stage light is
        // stopped; otherwise the block light stays on Block.
        if (VisualStage)
        {
            Inst.BlockLight.sortingLayerName = "Fog";
            StageSystem.instance.LightStop();
        }
        else
        {
            Inst.BlockLight.sortingLayerName = "Block";
        }
        Inst.Playercontrol.Light.LightColor = PlayerLightColor;
        Inst.Playercontrol.Light.LightOn = PlayerLightOn;
        Inst.Playercontrol.Light.Radius = PlayerLightRadius;
        Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().blurSpread = BlurredCorners;
        if (BlurDistance != 0)
        {
            Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().blurDistance = BlurDistance;
        }
        Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().chromaticAberration = ChromaticAb;
        Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().intensity = Vignet;
        if (BloomIntensity != 0)
        {
            Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>().bloomIntensity = BloomIntensity;
        }
        if (BloomThreshold != 0)
        {
            Inst.MainCamera.GetComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>().bloomThreshold = BloomThreshold;
        }
    }
}
