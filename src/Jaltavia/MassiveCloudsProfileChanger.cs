/*
 * Applies one clouds profile when its Toggle turns on, replacing the cloud component's whole
 * profile list with that single entry; SetProfile can swap the profile at runtime and relabels the
 * toggle with the profile's name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Jaltavia  {
    [RequireComponent(typeof(Toggle))]
    public class MassiveCloudsProfileChanger : MonoBehaviour {

        [SerializeField] MassiveCloudsProfile profile;

        [SerializeField] MassiveClouds massiveClouds;

        [SerializeField] Text label;

        public void SetProfile(MassiveCloudsProfile profile)
        {
            this.profile = profile;
            label.text = profile.name;
        }
        /// <summary>
        /// Looked up on every access; RequireComponent keeps the component present.
        /// </summary>
        Toggle Toggle {
            get { return GetComponent<Toggle>(); }
        }

        /// <summary>
        /// Adding here and removing in OnDisable keeps exactly one listener per enabled period.
        /// </summary>
        void OnEnable() {
            Toggle.onValueChanged.AddListener(Switch);
        }

        void OnDisable() {
            Toggle.onValueChanged.RemoveListener(Switch);
        }

        void Switch(bool isOn) {
            if (!isOn)
                return;
            if (massiveClouds != null)
                massiveClouds.SetProfiles(new List<MassiveCloudsProfile> { profile });
        }
    }
}
