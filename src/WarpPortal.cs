/*
 * Holds the portal's open sprite, renderer and light; Update only checks that StageSystem and its
 * Map exist.
 */
using UnityEngine;

public class WarpPortal : MonoBehaviour {
    public Sprite Open;
    public SpriteRenderer Mainimage;
    public DLight Light;
    private void Start() {

    }

    private void Update() {
        if (StageSystem.instance != null && StageSystem.instance.Map != null) {
        }
    }
}
