/*
 * Scroll hook that calls FieldSystem.CamChange(true, false).
 */
using UnityEngine;

public class ScrollView : MonoBehaviour
{
    public void scroll()
    {
        FieldSystem.instance.CamChange(true, false);
    }
}
