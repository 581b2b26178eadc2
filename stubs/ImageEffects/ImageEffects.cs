// Stand-in for Unity Standard Assets' image effects (namespace UnityStandardAssets.ImageEffects): camera effects keep their settings; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour
    {
    }

    /// <summary>
    /// Empty here, unlike the Standard Assets Bloom, which has intensity and threshold settings and
    /// draws its glow in OnRenderImage.
    /// </summary>
    public class Bloom : MonoBehaviour
    {
    }

    public class BloomAndFlares : MonoBehaviour
    {
        public float bloomIntensity = 1f;
        public float bloomThreshold = 0.4f;
    }

    public class BlurOptimized : MonoBehaviour
    {
    }

    public class DepthOfField : MonoBehaviour
    {
    }

    public class ScreenOverlay : MonoBehaviour
    {
        public float intensity = 1f;
        public Texture2D texture;
    }

    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        public float intensity = 0.036f;
        public float chromaticAberration = 0.2f;
        public float blur;
        public float blurSpread = 0.75f;
        public float blurDistance = 2.5f;
    }
}
