/*
 * Moves the player between field maps. GoMap hides the FieldMap-tagged root above this object,
 * shows the root above TargetPos and teleports the player and camera. It then applies the target
 * StageMapChange's camera, sound, movement, HUD, sky and cloud settings. GoMapWhite and GoMapBlack
 * wrap that jump in a fade out and fade in, and a 2D trigger can fire it when CollMove is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.Rendering.PostProcessing;

public class MapChange : MonoBehaviour
{
    public Transform TargetPos;
    public bool CollMove;

    /// <summary>
    /// Reparented under FieldSystem's FieldMap at Start, when assigned.
    /// </summary>
    public Transform SetParentMap;
    void Start()
    {
        if (SetParentMap != null)
        {
            SetParentMap.SetParent(FieldSystem.instance.FieldMap.transform);
        }
    }
    void Update()
    {
    }
    /// <summary>
    /// Waits for the fade out, jumps while the screen is covered, then fades back in at the same
    /// speed.
    /// </summary>
    public IEnumerator MapFadeWhite(float Speed)
    {
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeWhite_Out(Speed));
        GoMap();
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeWhite_In(Speed));
    }
    public IEnumerator MapFadeBlack(float Speed)
    {
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_Out(Speed));
        GoMap();
        yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(Speed));
    }
    /// <summary>
    /// Hosted on FieldSystem.instance because GoMap deactivates the map root holding this object,
    /// and Unity stops coroutines on inactive objects, which would cut off the fade-in.
    /// </summary>
    public void GoMapWhite(float Speed = 1)
    {
        FieldSystem.instance.StartCoroutine(MapFadeWhite(Speed));
    }
    public void GoMapBlack(float Speed = 1)
    {
        FieldSystem.instance.StartCoroutine(MapFadeBlack(Speed));
    }
    public void GoMap()
    {
        GoMap(false);
    }
    /// <summary>
    /// Both endpoints must sit under a FieldMap-tagged object; otherwise FindTransformMap returns
    /// null and the SetActive call throws. The target position is copied to the player, the camera
    /// and SavePos, so the smoothed camera starts at the target instead of sliding there.
    /// </summary>
    public void GoMap(bool Nosound = false)
    {
        FindTransformMap(transform).gameObject.SetActive(false);
        FindTransformMap(TargetPos).gameObject.SetActive(true);
        FieldSystem.instance.Player.transform.position = TargetPos.position;
        FieldSystem.instance.MainCamera.transform.position = TargetPos.position;
        FieldSystem.instance.MainCamSmooth.SavePos = TargetPos.position;
        // Map settings apply only when TargetPos has a StageMapChange above it; without one, the
        // previous NowMap stays current.
        StageMapChange AfterMap = TargetPos.GetComponentInParent<StageMapChange>();
        if (!Misc.NullCheck(AfterMap))
        {
            FieldSystem.instance.NowMap = AfterMap;
            FieldSystem.instance.NowMap.UpdateCam(FieldSystem.instance);
            
            if (!Nosound)
            {
                FieldSystem.instance.NowMap.MapSound();
            }
            FieldSystem.instance.Playercontrol.StopRun = AfterMap.RunDisable;

            // A MoveSpeed of 0 keeps the current SpeedPer instead of applying zero.
            if (AfterMap.MoveSpeed != 0)
            {
                FieldSystem.instance.Playercontrol.SpeedPer = AfterMap.MoveSpeed;
            }

            if (FieldSystem.instance.NowMap.VisualStage)
            {
                FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
                StageSystem.instance.LucyNeckButton.SetActive(false);
            }
            else
            {
                FieldSystem.instance.MainMiniMap.gameObject.SetActive(true);
                StageSystem.instance.LucyNeckButton.SetActive(true);
            }

            // A null SkyBox makes the camera clear to depth only instead of drawing a sky.
            if (FieldSystem.instance.NowMap.SkyBox == null)
            {
                RenderSettings.skybox = null;
                FieldSystem.instance.MainCamera.clearFlags = CameraClearFlags.Depth;
            }
            else
            {
                FieldSystem.instance.MainCamera.clearFlags = CameraClearFlags.Skybox;
                RenderSettings.skybox = FieldSystem.instance.NowMap.SkyBox;
            }

            // Clouds run with a one-element profile list built from the map's CloudProfile.
            if (FieldSystem.instance.NowMap.CloudProfile == null)
            {
                FieldSystem.instance.MainCamera.GetComponent<Jaltavia.MassiveClouds>().enabled = false;
            }
            else
            {
                FieldSystem.instance.MainCamera.GetComponent<Jaltavia.MassiveClouds>().enabled = true;
                var clouds = new List<Jaltavia.MassiveCloudsProfile>();
                clouds.Add(FieldSystem.instance.NowMap.CloudProfile);
                FieldSystem.instance.MainCamera.GetComponent<Jaltavia.MassiveClouds>().SetProfiles(clouds);
            }
        }

        // Clamping runs after NowMap and the camera update, so it uses the new map's state;
        // SavePos gets the same clamped value.
        FieldSystem.instance.CameraUpdate();
        FieldSystem.instance.MapViewUpdate();
        FieldSystem.instance.MainCamera.transform.position = FieldSystem.instance.CamClamp();
        FieldSystem.instance.MainCamSmooth.SavePos = FieldSystem.instance.CamClamp();

        if (!Misc.NullCheck(AfterMap))
        {
            FieldSystem.instance.MainCamera.transform.rotation = Quaternion.Euler(AfterMap.Angle);
        }
    }
    /// <summary>
    /// Walks up from Tr, itself included, and returns the first transform tagged FieldMap; it logs
    /// an error and returns null when the root is reached without a match.
    /// </summary>
    public Transform FindTransformMap(Transform Tr)
    {
        Transform Test = Tr;
        while (true)
        {
            if (Test.tag == "FieldMap")
            {
                return Test;
            }
            else if (Test.parent == null)
            {
                Debug.LogError("FieldMap tag NotFound");
                break;
            }
            else
            {
                Test = Test.parent;
                continue;
            }
        }
        return null;
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Fires only for colliders tagged Player, and only when CollMove is enabled.
        if (CollMove && coll && coll.gameObject.tag == "Player")
        {
            GoMap();
        }
    }
}
