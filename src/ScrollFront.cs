/*
 * Parallax layer: moves opposite to camera travel since enable, from a base of (-2, 9); a 1-unit
 * camera move right puts local x at -4.3.
 */
using UnityEngine;

public class ScrollFront : MonoBehaviour
{
    public Camera MainCam;
    private Vector3 BeforePos;
    public void OnEnable()
    {
        BeforePos = MainCam.transform.position;
    }
    private void Update()
    {
        Vector3 campos = MainCam.transform.position - BeforePos;
        transform.localPosition = new Vector3(-2f + -(campos.x * 2.3f), transform.localPosition.y, 9 + -(campos.y * 0.3f));
    }
}
