// Stand-in for the MassiveClouds asset (namespace Jaltavia): the cloud component keeps its profiles, their parameters and the scroll offset; nothing is rendered.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Jaltavia
{
    /// <summary>One cloud layer's settings.</summary>
    [Serializable]
    public class MassiveCloudsParameter
    {
    }

    public class MassiveCloudsProfile : ScriptableObject
    {
        [SerializeField]
        internal MassiveCloudsParameter Parameter = new MassiveCloudsParameter();
    }

    public class MassiveClouds : MonoBehaviour
    {
        [SerializeField]
        private List<MassiveCloudsProfile> profiles = new List<MassiveCloudsProfile>();

        private List<MassiveCloudsParameter> parameters = new List<MassiveCloudsParameter>();
        private Vector3 offset;

        /// <summary>The parameters of the layers in use, one per profile.</summary>
        public List<MassiveCloudsParameter> Parameters
        {
            get { return parameters; }
        }

        internal Vector3 Offset
        {
            get { return offset; }
        }

        private void Awake()
        {
            SetProfiles(profiles);
        }

        public void SetProfiles(List<MassiveCloudsProfile> profiles)
        {
            this.profiles = new List<MassiveCloudsProfile>(profiles ?? new List<MassiveCloudsProfile>());
            parameters = new List<MassiveCloudsParameter>();
            foreach (MassiveCloudsProfile p in this.profiles)
                parameters.Add(p != null ? p.Parameter : new MassiveCloudsParameter());
        }

        /// <summary>Moves the clouds' scroll position.</summary>
        public void SetOffset(Vector3 offset)
        {
            this.offset = offset;
        }
    }
}
