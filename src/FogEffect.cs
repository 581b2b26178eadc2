/*
 * Disables the animation while no camera sees the renderer, and re-enables it when seen again.
 */
using UnityEngine;

public class FogEffect : MonoBehaviour
{
    private Animation ani;

    private void OnBecameInvisible()
    {
        ani.enabled = false;
    }

    private void OnBecameVisible()
    {
        ani.enabled = true;
    }
}
