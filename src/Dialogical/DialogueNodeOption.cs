/*
 * One selectable option of a dialogue node. It holds per-language text, plus an optional
 * precondition and post event, each given as a string with an optional parameter-set asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Dialogical.ParameterSets;

namespace Dialogical
{

    [Serializable]
    public class DialogueNodeOption : DialogueBaseOption
    {
        /// <summary>
        /// Assigned once at creation; being serialized, it keeps its value across saves and loads.
        /// </summary>
        [SerializeField] private long _guid = Helpers.GetRandomLong();

        // Option Text [[Language][Decision]]
        [SerializeField] public List<string> Text = new List<string>();

        [SerializeField] public DialogueParameterSetBase preConditionParameterSet;
        [SerializeField] public string preCondition = string.Empty;

        [SerializeField] public DialogueParameterSetBase postEventParameterSet;
        [SerializeField] public string postEvent = string.Empty;

        [SerializeField] public bool isShownOncePerConversation = false;

        // GUID instead referencing nodes directly
        public long guid { get { return _guid; } }
    }
}
