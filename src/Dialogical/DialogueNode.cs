/*
 * Serializable data for one dialogue line. Text, Audio and AudioDelay are parallel per-language
 * lists read with the same language index. The node also holds optional global and local events
 * with parameter sets, portrait sprites, and auto-choice settings that Dialogue reads when the
 * node becomes current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dialogical.ParameterSets;
using Object = UnityEngine.Object;

namespace Dialogical
{
    /// <summary>
    /// <para><b>Text</b> field represent list of speech for selected language.</para>
    /// </summary>
    [Serializable]
    public class DialogueNode : InstantiableNode
    {
        /// <summary>
        /// A random long is generated when the field initializer runs; the guid property exposes it
        /// read-only.
        /// </summary>
        [SerializeField] private long _guid = Helpers.GetRandomLong();
        // Dialogue Text [[Language][Speach]]
        [SerializeField] public List<string> Text = new List<string>();
        
        [SerializeField] public int NameIndex;
        
        [SerializeField] public List<AudioClip> Audio = new List<AudioClip>();

        [SerializeField] public List<float> AudioDelay = new List<float>();

        [SerializeField] public List<DialogueEvent> Events1 = new List<DialogueEvent>();

        [SerializeField] public DialogueParameterSetBase globalEventParameterSet;
        [SerializeField] public string globalEvent = string.Empty;

        // Face chip, standing image, etc.
        [SerializeField] public Sprite FaceChip;
        [SerializeField] public Sprite Standing;
        
        [SerializeField] public DialogueParameterSetBase localEventParameterSet;
        [SerializeField] public string localEvent = string.Empty;
        
        [SerializeField] public float autoChoiceDelay = 0;
        /// <summary>
        /// This index is 1-based: 0 disables auto choice, and a value of n selects option n-1 after
        /// the delay, as long as that delay is positive.
        /// </summary>
        [SerializeField] public int autoChoiceIndex = 0;

        // GUID instead referencing nodes directly
        public long guid { get { return _guid; } }
    }

}
