/*
 * Once a battle system instance exists, applies this map's look to the battle cameras a single
 * time: a one-pixel overlay texture on the object camera's screen overlay, and the clouds on the
 * battle camera set from a profile or switched off. Every frame it also puts this map's skybox
 * back if something else replaced it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Jaltavia;
using DG.Tweening;

public class BattleMap : MonoBehaviour
{
    public GameObject MonsterPos;
    public Material SkyBox;
    public Color Overlay;
    public float Intensity;
    public Light Sun;
    public bool app;
    public List<MassiveCloudsProfile> Profiles;

    private Texture2D OverlayTexture;

    void Start()
    {
    }

    void Update()
    {
        if (BattleSystem.instance != null)
        {
            if (!app)
            {
                // Setting app first makes the setup run only once, and ticking it in the inspector
                // skips the setup entirely.
                app = true;

                if (OverlayTexture == null)
                {
                    // The texture is created only when missing and is reused afterwards.
                    OverlayTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
                }

                OverlayTexture.SetPixel(0, 0, Overlay);
                OverlayTexture.Apply();

                BattleSystem.instance.ObjectCamera.GetComponent<ScreenOverlay>().texture = OverlayTexture;
                BattleSystem.instance.ObjectCamera.GetComponent<ScreenOverlay>().intensity = Intensity;

                if (Profiles != null && Profiles.Count != 0)
                {
                    // Only the first profile is used, even when the list holds several.
                    BattleSystem.instance.battlecamera.GetComponent<MassiveClouds>().SetProfiles(new List<MassiveCloudsProfile>() { Profiles[0] });
                }
                else
                {
                    BattleSystem.instance.battlecamera.GetComponent<MassiveClouds>().enabled = false;
                }
            }
        }
        if (RenderSettings.skybox != SkyBox)
        {
            RenderSettings.skybox = SkyBox;
        }
    }

    public void MistOn()
    {
        Sun.intensity = 0.0f;
        SaveManager.savemanager.MainAudio.DOSetFloat("BGMCutoff", 2600f, 1.0f);
        // Boss battles keep their normal BGM pitch.
        if (!BattleSystem.instance.BossBattle)
        {
            SaveManager.savemanager.MainAudio.DOSetFloat("BGMPitch", 0.93f, 1.0f);
        }
    }
}
