/*
 * Serialized container for a dialogue graph. It holds the nodes, nodes queued for deletion, the
 * language keys and current language index, a random id and the saved overall rect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Dialogical
{
    [Serializable]
    public class DialogueTree : ScriptableObject
    {
        public delegate void OnCompleteRectChangeDelegate();
        /// <summary>
        /// Callback slot invoked by whichever code changes the overall rect; nothing in this class
        /// calls it.
        /// </summary>
        public OnCompleteRectChangeDelegate OnCompleteRectChange;

        // Nodes or list of nodes
        [SerializeField] public List<BaseNode> nodes = new List<BaseNode>();
        [SerializeField] public List<InstantiableNode> nodesToDelete = new List<InstantiableNode>();

        [SerializeField] public int currentLanguageIndex;

        // Current languages loaded in DialogueTree
        [SerializeField] public List<int> languageKeys = new List<int>();

        /// <summary>
        /// Random id created when the asset is created and kept through serialization.
        /// </summary>
        [SerializeField] private long _guid = Helpers.GetRandomLong();

        [SerializeField] public Rect completeRectOriginal = new Rect(0, 0, 0, 0);

        // GUID instead referencing trees directly
        public long guid { get { return _guid; } }
    }
}
