/*
 * Base data for a dialogue editor node, stored as a serialized asset: title, options, connection
 * counts and the owning tree. The static selection property also records the most recent non-null
 * selection in lastSelection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dialogical
{
    [Serializable]
    public class BaseNode : ScriptableObject
    {
        [SerializeField] public bool isShowingPS;
        [SerializeField] public int numConnectedFrom;
        [SerializeField] public int numConnectedTo;
        [SerializeField] protected DialogueTree _parentTree;
        [SerializeField] public string title = string.Empty;
        [SerializeField] public List<DialogueBaseOption> options = new List<DialogueBaseOption>();

        public static BaseNode lastSelection;
        protected static BaseNode _selection;
        public static BaseNode NowSelectNode;

        protected NodeGraphics _nodeGraphics;
        protected int currentLanguageIndex;

        public bool showRedMarker;
        public Rect redMarkerRect;
        private Rect _nodeR;

        protected static readonly Color _nodeTitleBaseColor = Color.grey;
        protected static readonly Color _nodeTitleSelectedColor = new Color(0f, 130f, 244f);

        /// <summary>
        /// Setting selection to null clears it but leaves lastSelection on the previously selected
        /// node.
        /// </summary>
        public static BaseNode selection
        {
            get { return _selection; }
            set
            {
                _selection = value;
                if (_selection != null)
                {
                    lastSelection = _selection;
                }
            }
        }

        public NodeGraphics GetNodeGraphics { get { return _nodeGraphics; } }

        /// <summary>
        /// Read-only from outside; only subclasses can move or resize the node.
        /// </summary>
        public virtual Rect nodeRect
        {
            get { return _nodeR; }
            protected set { _nodeR = value; }
        }
    }
}
