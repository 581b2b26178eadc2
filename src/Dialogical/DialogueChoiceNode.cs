using UnityEngine;

namespace Dialogical
{
    [System.Serializable]
	public class DialogueBaseOption : ScriptableObject
	{
		public static readonly Vector2 initialBaseOptionSize = new Vector2(18f, 22f);
        public static bool inConnectingMode; //Show lines to the mouse position or not
        public static DialogueBaseOption lastSelection; //only not null when connection connection is intialized

		private static DialogueBaseOption _selectedOption; //option that was selected last or a new one wich was added from last selection
		/// <summary>
		/// Clearing the selection by any path also ends connecting mode, so the line to the mouse
		/// stops drawing.
		/// </summary>
		public static DialogueBaseOption selection
		{ 
			get { return _selectedOption; }
			set 
			{ 
				_selectedOption = value;
				// when _selectedOption is set to null withouth going thru the context menu, we need to kick it out of connectig mode
				if (_selectedOption == null)
				{
					DialogueBaseOption.inConnectingMode = false;
				}
			}
		}

		[SerializeField]
		public Rect backgroundRect; //where to draw whole the Option selecttable.
		[SerializeField]
		public InstantiableNode target;
        [SerializeField]
		protected BaseNode _parent;
        [SerializeField]
		protected Rect _nodeConnectorRect; //where to draw the round botton connector thingy

		protected NodeGraphics _nodeOptionGraphics;
		
		public bool showRedMarker;
		public Rect redMarkerRect;

        protected int currentLanguageIndex;


		public DialogueBaseOption()
		{
            // A new option starts at 18 by 22 with an empty connector rect until it is laid out.
            this.backgroundRect = new Rect(0, 0, initialBaseOptionSize.x, initialBaseOptionSize.y);
			this._nodeConnectorRect = new Rect(0, 0, 0, 0);
		}
	} 

    
    [System.Serializable]
	public class DialogueChoiceNode : InstantiableNode
	{
		
	}

    [System.Serializable]
    public class DialogueChoiceOption : DialogueBaseOption
    {
       
        public static readonly Vector2 initialNodeOptionSize = new Vector2(190f, 20f);

        [SerializeField]
        public Dialogical.ParameterSets.DialogueParameterSetBase conditionParameterSet;

        /// <summary>
        /// The result is read from Dialogue.lastCheckPassed, so a handler fails this option by
        /// setting it false. An empty condition makes the option unconditioned and eligible for
        /// random choice.
        /// </summary>
        [SerializeField]
        public string condition = string.Empty;// condition to check before that node can continue (could be a funct name on a listening GameObject, must not have a return type)

    }
}
