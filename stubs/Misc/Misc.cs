// Stand-in for third-party effect scripts the game uses (global namespace): GlitchCameraShader, SkewController, ExtinguishableFire. They keep state only; nothing is rendered.
using UnityEngine;

/// <summary>A camera glitch post effect, shown while enabled.</summary>
public class GlitchCameraShader : MonoBehaviour
{
}

/// <summary>Skews a sprite's mesh; the skew is recomputed on demand.</summary>
public class SkewController : MonoBehaviour
{
    internal bool horizontalSkew;
    internal int updates;

    /// <summary>Recomputes the skew once.</summary>
    public void OneUpdate()
    {
        updates++;
    }

    /// <summary>Switches the skew to the horizontal axis.</summary>
    public void SetHorizontalSkew()
    {
        horizontalSkew = true;
    }
}

/// <summary>A fire effect that particles can put out.</summary>
public class ExtinguishableFire : MonoBehaviour
{
    internal bool extinguished;

    public void Extinguish()
    {
        extinguished = true;
    }
}
