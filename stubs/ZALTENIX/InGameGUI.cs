// Stand-in for the ZALTENIX InGameGUI asset (namespace ZALTENIX.InGameGUI): the parts src/ZALTENIX lacks (the build-version inspector window and TimeToSpawn).
using System.Collections.Generic;
using UnityEngine;

namespace ZALTENIX.InGameGUI
{
    /// <summary>When InGameGUI_Master turns its child window on.</summary>
    public enum TimeToSpawn
    {
        Awake,
        Start,
        OnEnable
    }

    /// <summary>The in-game inspector window: it lists the scene's transforms.</summary>
    public class InGameGUI_BuildVersion : MonoBehaviour
    {
        internal readonly List<Transform> transforms = new List<Transform>();

        /// <summary>Collects the scene's transforms again (after an object was renamed, moved or toggled).</summary>
        public void SetTransforms()
        {
            transforms.Clear();
            transforms.AddRange(FindObjectsOfType<Transform>());
        }
    }
}
