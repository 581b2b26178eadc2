/*
 * Holds dialogue hooks for a mini-boss object. Boss starts the boss entry, and GoCamp fades out,
 * returns to the ark and fades back in. Every frame that the player is within 9.4 units, Update
 * blends the map camera's offset and angle toward close-up values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniBossObject : MonoBehaviour
{
    public void Boss()
    {
        StageSystem.instance.BossEnterFunc();
    }
    public void GoCamp()
    {
        FieldSystem.instance.StartCoroutine(_Camp());
    }
    public IEnumerator _Camp()
    {
        yield return UIManager.inst.FadeBlack_Out(1f);
        FieldSystem.instance.ReturnArk();
        yield return UIManager.inst.FadeBlack_In(1f);
        yield return null;
    }
    public void BossTuto()
    {
        TutorialSystem.TutorialFlag(20);
    }
    public void Update()
    {
        Transform Target = FieldSystem.instance.Player.transform;
        float Distance = Vector3.Distance(Target.position, this.transform.position);
        if (Distance <= 9.4f)
        {
            FieldSystem.instance.MapCamUpdateStop = false;
            // Distance / 9.4 runs from 0 at the object to 1 at the edge. For example, a distance
            // of 4.7 gives Pos (0, 3.58, -1.25) and an angle of -30.
            FieldSystem.instance.NowMap.Pos = Vector3.Lerp(new Vector3(0, 5.16f, -2.5f), new Vector3(0, 2.0f, 0.0f), Distance/9.4f);
            FieldSystem.instance.NowMap.Angle = Vector3.Lerp(new Vector3(-45.0f, 0.0f, 0.0f), new Vector3(-15.0f, 0, 0), Distance / 9.4f); 
        }
    }
}
