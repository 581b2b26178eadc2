// Stand-in for the 2DxFX sprite effects asset (global namespace): effect components keep their settings; nothing is rendered.
using UnityEngine;

public class _2dxFX_Blood : MonoBehaviour
{
    /// <summary>0 = plain sprite, 1 = fully turned to blood.</summary>
    public float TurnToBlood;
}

public class _2dxFX_BurnFX : MonoBehaviour
{
    /// <summary>How far the burn has eaten the sprite, 0 to 1.</summary>
    public float Destroyed;
}

public class _2dxFX_ColorRGB : MonoBehaviour
{
    public float _ColorR = 1f;
    public float _ColorG = 1f;
    public float _ColorB = 1f;
}

public class _2dxFX_Frozen : MonoBehaviour
{
    public float _Value1;
}

public class _2dxFX_Hologram : MonoBehaviour
{
}
