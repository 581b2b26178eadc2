/*
 * Keeps this object's local rotation equal to the main camera's local rotation, and stops updating
 * while its renderer is off-screen. The camera transform sits in a static field shared by all
 * instances. It is taken from FieldSystem in Start and retried on each Update while it is still
 * null.
 */
using UnityEngine;

public class ObjectAngle : MonoBehaviour
{
    private void Start()
    {
        this.TransformSave = base.transform;
        bool flag = FieldSystem.instance != null;
        if (flag)
        {
            ObjectAngle.CamTr = FieldSystem.instance.MainCamera.transform;
        }
    }

    /// <summary>
    /// Unity sends these messages to components on a GameObject with a renderer. Disabling the
    /// component stops Update until the object becomes visible again.
    /// </summary>
    private void OnBecameInvisible()
    {
        base.enabled = false;
    }

    private void OnBecameVisible()
    {
        base.enabled = true;
    }

    public void Update()
    {
        bool flag = ObjectAngle.CamTr == null;
        if (flag)
        {
            bool flag2 = FieldSystem.instance != null;
            if (flag2)
            {
                ObjectAngle.CamTr = FieldSystem.instance.MainCamera.transform;
            }
        }
        else
        {
            bool flag3 = this.TransformSave.localRotation != ObjectAngle.CamTr.localRotation;
            if (flag3)
            {
                this.TransformSave.localRotation = ObjectAngle.CamTr.localRotation;
            }
        }
    }

    public static Transform CamTr;

    private Transform TransformSave;
}
