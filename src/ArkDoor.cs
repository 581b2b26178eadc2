/*
 * Turns its DLight on at start. No shown method here swaps the open and close sprites.
 */
using UnityEngine;

public class ArkDoor : MonoBehaviour
{
    public Sprite Close;
    public Sprite Open;
    public SpriteRenderer MainImage;
    public DLight Light;
    void Start()
    {
        Light.LightOn = true;
    }

    void Update()
    {
        
    }
}
