/*
 * Turns on the behaviour in _child at one Unity lifecycle point chosen by timeToSpawn (Awake,
 * Start or OnEnable), then flips that behaviour's enabled flag each time openKey is released.
 * selectedPrefab is the link between the two: only the matching lifecycle hook assigns it, and
 * Update relies on that.
 */
using UnityEngine;

namespace ZALTENIX.InGameGUI
{
    public class InGameGUI_Master : MonoBehaviour
    {
        public KeyCode openKey = KeyCode.T;
        public TimeToSpawn timeToSpawn;

        public MonoBehaviour _child;

		private MonoBehaviour selectedPrefab;

        private void Awake()
        {
            if (timeToSpawn == TimeToSpawn.Awake)
            {
				selectedPrefab = _child;
				selectedPrefab.enabled = true;
			}
        }

        private void Start()
        {
            if (timeToSpawn == TimeToSpawn.Start)
            {
                selectedPrefab = _child;
                selectedPrefab.enabled = true;
            }
        }

        /// <summary>
        /// Unity calls OnEnable after Awake and before Start, and again on every re-enable of this
        /// component, so OnEnable mode turns _child back on each time.
        /// </summary>
        private void OnEnable()
        {
            if (timeToSpawn == TimeToSpawn.OnEnable)
            {
                selectedPrefab = _child;
                selectedPrefab.enabled = true;
            }
        }

        private void Update()
        {
            // GetKeyUp is true for only one frame per release, so one key press gives exactly one
            // toggle.
            if (Input.GetKeyUp(openKey))
            {
				selectedPrefab.enabled = !selectedPrefab.enabled;
			}
        }
    }
}
