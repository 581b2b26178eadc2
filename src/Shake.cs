/*
 * Jitters the object's position for a countdown of frames. Each active Update removes the previous
 * offset, shrinks the per-axis range, counts down, picks a new random offset when the delay runs
 * out, and applies it. Start triggers a shake with the inspector values, and ShakeEndbled restarts
 * it with new ones.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Rendering;
using Unity.Profiling;

public class Shake : MonoBehaviour
{
    public Vector2 StartAmount;
    public float StartDelay;
    public bool is3D;

    /// <summary>
    /// shake is the current range per axis. SaveShake is the offset applied last frame, which is
    /// subtracted first each frame so the object returns to its base before the next offset.
    /// </summary>
    Vector3 shake;
    Vector3 SaveShake;

    /// <summary>
    /// This field is not assigned anywhere, so it stays 0. As a result NowShakeDelay drops below 0
    /// on every active frame and a new offset is picked each frame.
    /// </summary>
    int ShakeDelayMax;
    int NowShakeDelay;
    int ShakeEnable_i;
    float SaveTime;

    private void Start()
    {
        ShakeEndbled(StartAmount.x, StartAmount.y, StartDelay);
    }

    void Update()
    {
        ShakeUpdate();
    }

    void ShakeUpdate()
    {


        if (ShakeEnable_i > 0)
        {

            transform.position -= SaveShake;

            // Every axis shrinks by SaveTime per frame, with a floor of 1. For example, MaxX 10
            // over 20 frames gives a SaveTime of 0.5, and x reaches 1 after 18 frames.
            shake.x -= SaveTime;
            shake.y -= SaveTime;
            shake.z -= SaveTime;
            if (shake.y < 1)
            {
                shake.y = 1;
            }
            if (shake.x < 1)
            {
                shake.x = 1;
            }
            if (shake.z < 1)
            {
                shake.z = 1;
            }

            NowShakeDelay--;
            ShakeEnable_i--;

            if (NowShakeDelay < 0)
            {
                NowShakeDelay = ShakeDelayMax;
                // The integer Random.Range excludes the maximum. A range of 10 therefore gives
                // -10..9, which becomes about -0.33..0.3 after the division by 30, and a range of
                // 1 gives only -1 or 0.
                SaveShake.x = UnityEngine.Random.Range((int)-shake.x, (int)shake.x);
                SaveShake.y = UnityEngine.Random.Range((int)-shake.y, (int)shake.y);
                SaveShake.z = UnityEngine.Random.Range((int)-shake.z, (int)shake.z);
                SaveShake /= 30;
            }
            transform.position += SaveShake;



        }
        else
        {

        }

    }

    public void Stop()
    {
        ShakeEnable_i = 0;
    }

    /// <summary>
    /// delay is a frame count. Only x plus y (2D) or z (3D) is set, so the other axis keeps its
    /// previous range. SaveTime comes from MaxX alone, so every axis shrinks by the same step.
    /// </summary>
    public void ShakeEndbled(float MaxX, float MaxY, int delay)
    {
        ShakeEnable_i = delay;
        shake.x = MaxX;
        if (is3D)
        {
            shake.z = MaxY;
        }
        else
        {
            shake.y = MaxY;
        }

        SaveTime = MaxX / ShakeEnable_i;
    }

    public void ShakeEndbled(float MaxX, float MaxY, float delaytime)
    {
        // Seconds are converted to a frame count using Time.fixedDeltaTime, but the count drops
        // once per Update call. For example, 0.5 s with a 0.02 step gives 25 frames.
        ShakeEnable_i = (int)(delaytime / Time.fixedDeltaTime);
        shake.x = MaxX;
        if (is3D)
        {
            shake.z = MaxY;
        }
        else
        {
            shake.y = MaxY;
        }
        SaveTime = MaxX / ShakeEnable_i;
    }



}
