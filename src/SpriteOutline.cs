/*
 * Drives the "_Outline" and "_OutlineColor" shader properties on this SpriteRenderer through a
 * MaterialPropertyBlock, in play mode and in the editor. The outline is turned on and the color
 * re-applied on enable and every Update, and turned off on disable.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SpriteOutline : MonoBehaviour
{
    SpriteRenderer spriteRenderer;

    public Color color = Color.white;

    void OnEnable()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();

        UpdateOutline(true);
    }

    void OnDisable()
    {
        UpdateOutline(false);
    }

    void Update()
    {
        UpdateOutline(true);
    }

    void UpdateOutline(bool outline)
    {
        MaterialPropertyBlock mpb = new MaterialPropertyBlock();
        // The renderer's existing block is read first, so properties already set on it are kept
        // alongside the two written here.
        spriteRenderer.GetPropertyBlock(mpb);
        mpb.SetFloat("_Outline", outline ? 1f : 0);
        mpb.SetColor("_OutlineColor", color);
        spriteRenderer.SetPropertyBlock(mpb);
    }
}
