// Stand-in for the LOS 2D Lighting asset (namespace LOS): the manager and radial lights keep their settings; no light mesh is built.
using UnityEngine;

namespace LOS
{
    public class LOSManager : MonoBehaviour
    {
    }

    public class LOSRadialLight : MonoBehaviour
    {
        public Color color = Color.white;
        public float radius = 10f;
        public int orderInLayer;
        /// <summary>Static lights are drawn once and not redrawn.</summary>
        public bool isStatic;

        /// <summary>Whether the light mesh is redrawn this frame.</summary>
        public bool Draw { get; set; }
    }
}
