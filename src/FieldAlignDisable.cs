/*
 * While enabled, keeps the field ally-align animator's On flag false every physics step and sets
 * the static IsUsing flag each frame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class FieldAlignDisable : MonoBehaviour
{
    public static bool IsUsing = false;

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if(FieldSystem.instance != null)
            FieldSystem.instance.FieldAllyAlignAni.SetBool("On", false);
    }

    // Update is called once per frame
    void Update()
    {
        IsUsing = true;
    }
}
