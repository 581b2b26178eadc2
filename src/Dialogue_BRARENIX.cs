/*
 * Runs a dialogue tree at runtime. Activate starts at the target of the first option of the tree's
 * first node, and each assignment to workingNode walks the graph: choice nodes are resolved by
 * their conditions, reference nodes are followed, and a DialogueNode becomes currentNode. Setting
 * currentNode fires the node's events, builds its localized text, may schedule an automatic
 * choice, and raises the next-node callbacks. The UI then reads text, options, audio and sprites
 * through the getters and answers with CallOption, which moves workingNode again. A null
 * workingNode ends the conversation.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dialogical;
using Dialogical.ParameterSets;
using System;

using Object = UnityEngine.Object;

/// <summary>
/// One option as handed to the UI. id is the option's index in currentNode.options, and CallOption
/// uses it to find the option's target.
/// </summary>
public class ConversationOption
{
    //Detail Info about the current option
    public int id;
    public string optionText = string.Empty;
    public string postEvent = string.Empty;
    public DialogueParameterSetBase postEventParameterSet;
    public bool isDisabled;
    public bool Hidden;
    public bool	isShownOncePerConversation;
	
	public ConversationOption()
	{
		this.id = 0;
	}
	
	//Connstructor for the Data container
	public ConversationOption(int id, string optionText, string postEvent, DialogueParameterSetBase postEventParameterSet, bool isDisabledInGUI = false, bool isShownOncePerConversation = false)
	{
		this.id = id;
		this.optionText = optionText;
		this.postEvent = postEvent;
		this.postEventParameterSet = postEventParameterSet;
		this.isDisabled = isDisabledInGUI;
		this.isShownOncePerConversation = isShownOncePerConversation;
	}
}

public class Dialogue : MonoBehaviour
{
	// Conversation Option이 불가능해지면 다른 모든 옵션을 끌 수 있도록
	public static bool conversationOptionIsDisabled = false;
    /// <summary>
    /// Reset before each precondition message and read afterwards; its value ends up in
    /// ConversationOption.Hidden.
    /// </summary>
    public static bool conversationOptionIsHide = false;

    /// <summary>
    /// Format arguments for the next text that gets built. They are reset to null after a single
    /// use, so only the node text or the first option formatted after they are set receives them.
    /// </summary>
    public static string[] substituteTextParams;
    public static float normalPlayDelay = 0f;

    /// <summary>
    /// Index into every per-language list on nodes and options: Text, Audio and AudioDelay.
    /// </summary>
    public static int currentLanguageIndex = 0;

    private bool _conversationIsOver = false;

    public static System.Action ConversationOverStatic;
    public System.Action ConversationOver;
    public static System.Action ConversationStartedStatic;
    public System.Action ConversationStarted;
    public static System.Action NextConversationNodeStatic;
    public System.Action NextConversationNode;

    public bool conversationIsOver
    {
        get { return _conversationIsOver; }
		// Setting the flag to true fires the static callback, then the instance callback, and then
		// clears once-per-conversation tracking. Setting it to false only stores the value.
		private set {
			_conversationIsOver = value;
			if (_conversationIsOver)
			{
				if (ConversationOverStatic != null)
				{
					ConversationOverStatic();
				}
			
				if (ConversationOver != null)
				{
					ConversationOver();
				}
				CleanConversationOptions();
			}
		}
    }


	//Singleton for static accessibility
    public static Dialogue Instance = null;

    public DialogueTree tree;

    private DialogueNode _currentNode = null;
    DialogueNode currentNode
    {
        get { return _currentNode; }
        set
        {
            _currentNode = value;
            
            // Events are sent before the text is formatted, so anything they place in
            // substituteTextParams is used for this node's text.
            SafeSendMessage(_currentNode.globalEvent, _currentNode.globalEventParameterSet);
            SafeSendMessage(_currentNode.localEvent, _currentNode.localEventParameterSet);
            if (substituteTextParams != null)
            {
                _nodeText = string.Format(_currentNode.Text[currentLanguageIndex], substituteTextParams);
            }
            else
            {
                _nodeText = _currentNode.Text[currentLanguageIndex];
            }

            // For any saved language other than KOREAN, the text is replaced by the translation
            // stored under the key built from the tree name and node title, if a translation
            // exists.
            if(SaveManager.NowData.GameOptions.Language != LocalizeManager.Languages.KOREAN)
                LocalizeUpdate(LocalizeManager.DialogueKey(tree.name, _currentNode.title), ref _nodeText);

            substituteTextParams = null;
            // A delay set through SetAutoChoiceDelay overrides the node's own delay and is reset
            // to 0 just below, so it applies to one node only. For example, SetAutoChoiceDelay(2)
            // on a node with delay 5 schedules the choice after 2 seconds.
            _autoChoiceDelay = _autoChoiceDelay != 0 ? _autoChoiceDelay : _currentNode.autoChoiceDelay;
            if (_currentNode.autoChoiceIndex > 0 && _autoChoiceDelay > 0)
            {
                // Converts the 1-based setting to an index: an autoChoiceIndex of 3 picks
                // options[2].
                int autoChoiceIndex = _currentNode.autoChoiceIndex - 1;
                DialogueNodeOption autoNodeOption = _currentNode.options[autoChoiceIndex] as DialogueNodeOption;
               
                if (autoNodeOption == null)
                {
                    throw new InvalidCastException("Something invalid found in DialogueNode's options array");
                }

                var optionText = autoNodeOption.Text[currentLanguageIndex];
                

                ConversationOption opt = new ConversationOption(autoChoiceIndex, optionText, autoNodeOption.postEvent, autoNodeOption.postEventParameterSet, autoNodeOption.isShownOncePerConversation);
                // The handle is kept so that CallOption can stop this pending choice if an option
                // is picked manually first.
                _coroutine = AutoActivation(_autoChoiceDelay, opt);
                StartCoroutine(_coroutine);
            }
            _autoChoiceDelay = 0;

            if (NextConversationNode != null)
            {
                NextConversationNode();
            }

            if (NextConversationNodeStatic != null)
            {
                NextConversationNodeStatic();
            }

        }
    }
    InstantiableNode _workingNode;
    InstantiableNode workingNode
    {
        get { return _workingNode; }
        set
        {
            // Assigning null ends the conversation. Any other node is resolved immediately, which
            // may reassign workingNode again through choice and reference nodes until a
            // DialogueNode or null is reached.
            _workingNode = value;

            if (_workingNode == null)
            {
                conversationIsOver = true;
            }
            else
            {
                EvaluateWorkingNode();
            }
        }
    }


    public bool doPlayAudio = true;
	private AudioSource _audio;


	#region Unity_Message_Methods
	
	private void Start()
	{
		// The audio source is fetched or added only when doPlayAudio is true at Start; otherwise
		// _audio stays null.
		if ( doPlayAudio )
		{
			_audio = gameObject.GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = gameObject.AddComponent<AudioSource>();
            }
		}
	}
	
	#endregion
	
	/////////////////////////////////////////////////////////
	//// PUBLIC METHODS /////////////////////////////////////
	/////////////////////////////////////////////////////////
	
	public void Activate()
    {
        // Without a tree, the conversation is marked over at once, which fires the over-callbacks,
        // and nothing starts.
        if (tree == null)
        {
            Debug.Log("No conversation tree attached at:" + this.gameObject.transform.parent.name + " > " + this.gameObject.name);
            conversationIsOver = true;
            return;
        }
        conversationIsOver = false;
		// The most recently activated dialogue becomes the static Instance.
		Instance = this;
        if (ConversationStartedStatic != null)
        {
            ConversationStartedStatic();
        }

        if (ConversationStarted != null)
        {
            ConversationStarted();
        }
        // Needed because setting conversationIsOver to false does not clear tracking, and
        // once-only options picked in an earlier run must reappear.
        CleanConversationOptions();

        // The tree's first node acts as the entry point. A null target is still assigned, which
        // ends the conversation immediately.
        InstantiableNode temp = tree.nodes[0].options[0].target;
        if (temp == null)
        {
            Debug.Log("Start node not connected to any other node.");
        }
        workingNode = temp;
    }

    /// <summary>
    /// Result slot for condition checks. It is set to true before each condition message and read
    /// afterwards; NotShown sets it to false.
    /// </summary>
    public static bool lastCheckPassed = true;

    private void EvaluateWorkingNode()
    {
        // Dispatches on the node's runtime type. Choice and reference nodes reassign workingNode,
        // which re-enters this method, so chains of them resolve recursively. Any other type
        // throws.
        var choiceNode = workingNode as DialogueChoiceNode;
        if (choiceNode != null)
        {
            EvaluateChoiceNode(choiceNode);
            return;
        }
        var node = workingNode as DialogueNode;
        if (node != null)
        {
            currentNode = node;
            return;
        }
        var reference = workingNode as DialogueReferenceNode;
        if (reference != null)
        {
            workingNode = reference.target;
            return;
        }
        throw new System.InvalidCastException("Something invalid found in tree.nodes array.");
    }
    

    private void EvaluateChoiceNode(DialogueChoiceNode choiceNode)
    {
        List<DialogueChoiceOption> conditionedOptions = new List<DialogueChoiceOption>();
        List<DialogueChoiceOption> nonConditionedOptions = new List<DialogueChoiceOption>();
        foreach (DialogueBaseOption baseOption in choiceNode.options)
        {
            DialogueChoiceOption option = baseOption as DialogueChoiceOption;
            if (option == null)
            {
                throw new InvalidCastException("Something invalid found in ChoiceNode's options array");
            }
            
            if (!string.IsNullOrEmpty(option.condition))
            {
                conditionedOptions.Add(option);
            }
            else
            {
                nonConditionedOptions.Add(option);
            }
        }

        // Conditioned options are tried in list order, and the first whose check passes wins. For
        // options A (condition fails), B (no condition) and C (condition passes), the result is C.
        foreach (DialogueChoiceOption conDialOption in conditionedOptions)
        {
            if (CheckChoiceOptionPrerequisite(conDialOption))
            {
                workingNode = conDialOption.target;
                return;
            }
        }

        // An unconditioned option is used only when no conditioned one passes. If none exist,
        // workingNode becomes null and the conversation ends.
        if (nonConditionedOptions.Count > 0)
        {
            // The integer overload of Random.Range excludes the maximum, so the index stays within
            // the list.
            int rand = UnityEngine.Random.Range(0, nonConditionedOptions.Count);
            workingNode = nonConditionedOptions[rand].target;
            return;
        }
        workingNode = null;
    }

    //TimeDelay Conversation Option Start
    System.Collections.IEnumerator _coroutine;
    private float _autoChoiceDelay;
    IEnumerator AutoActivation(float time, ConversationOption optionToCall)
    {
        // After the wait, the stored option is called exactly as a manual pick would be.
        yield return new WaitForSeconds(time);
        CallOption(optionToCall);
        yield break;
    }
    //TimeDelay Conversation Option End

    private UnityEngine.SendMessageOptions _requireReceiver = SendMessageOptions.DontRequireReceiver;
    /// <summary>
    /// Once-only node options that have already been picked in this conversation; GetNodeOptions
    /// skips them.
    /// </summary>
    private List<DialogueNodeOption> _oncePerConversationOptions = new List<DialogueNodeOption>();
	/// <summary>
	/// Maps the ConversationOption built most recently for each once-only node option back to that
	/// node option, so CallOption can record the pick.
	/// </summary>
	private Dictionary<ConversationOption, DialogueNodeOption> _conversationOptionToDialogueNodeOption = new Dictionary<ConversationOption, DialogueNodeOption>();


	//// GET /////////////////

	string _nodeText = string.Empty;
    public string GetNodeText()
    {
        // Asking for text before any node is current starts the conversation first.
        if (currentNode == null)
        {
            Activate();
        }
        return _nodeText;
    }

    public int GetNodeOptionsNumber()
    {
        if (currentNode == null)
        {
            Activate();
        }
        return currentNode.options.Count;
    }

    /// <summary>
    /// Holds the three static flags as they stand right after a precondition message, so each
    /// option keeps its own results.
    /// </summary>
    private struct NodeOptionPreRQResults
    {
        public bool lastCheckPassed;
        public bool conversationOptionIsDisabled;
        public bool hide;

        public NodeOptionPreRQResults(bool lastCheckPassed, bool conversationOptionIsDisabled, bool hide)
        {
            this.lastCheckPassed = lastCheckPassed;
            this.conversationOptionIsDisabled = conversationOptionIsDisabled;
            this.hide = hide;
        }

        public static NodeOptionPreRQResults CreateDefault()
        {
            // Used when an option has no precondition: it counts as passed, enabled and not
            // hidden.
            return new NodeOptionPreRQResults()
            {
                lastCheckPassed = true,
                conversationOptionIsDisabled = false
            };
        }
    }

    string _optionText = string.Empty;
	public List<ConversationOption> GetNodeOptions()
	{
        if (currentNode == null)
        {
            Activate();
        }
        List<ConversationOption> conversationOptions = new List<ConversationOption>();

        // i stays the raw index in currentNode.options and becomes the option id even when earlier
        // options are skipped, so CallOption still reaches the right target.
        for (int i = 0; i < currentNode.options.Count; i++)
        {
            DialogueNodeOption nodeOption = currentNode.options[i] as DialogueNodeOption;
            if (nodeOption == null)
            {
                throw new InvalidCastException("Something invalid found in DialogueNode's options array");
            }

            if (nodeOption.isShownOncePerConversation && _oncePerConversationOptions.Contains(nodeOption))
            {
                continue;
            }

            var checkResult = CheckNodeOptionPrerequisite(nodeOption);
            // A failed precondition drops the option entirely. Disabled or hidden options are
            // still returned, with their flags set.
            if(!checkResult.lastCheckPassed) { continue; }
            
            if (substituteTextParams != null)
            {
                _optionText = string.Format(nodeOption.Text[currentLanguageIndex], substituteTextParams);
            }
            else
            {
                _optionText = nodeOption.Text[currentLanguageIndex];
            }

            // The option's translation key is the node title plus "_Option" and its index.
            if (SaveManager.NowData.GameOptions.Language != LocalizeManager.Languages.KOREAN)
                LocalizeUpdate(LocalizeManager.DialogueKey(tree.name, currentNode.title + "_Option" + i), ref _optionText);

            substituteTextParams = null;

            ConversationOption opt = new ConversationOption(i, _optionText, nodeOption.postEvent, nodeOption.postEventParameterSet, checkResult.conversationOptionIsDisabled, nodeOption.isShownOncePerConversation)
            {
                Hidden = checkResult.hide,
            };
            conversationOptions.Add(opt);
            
            if (nodeOption.isShownOncePerConversation)
            {
                // ConversationOption compares by reference and each call builds new objects. The
                // old entry for this node option is therefore removed first, leaving only the
                // newest object mapped to it.
                if (_conversationOptionToDialogueNodeOption.ContainsValue(nodeOption))
                {
                    var key = _conversationOptionToDialogueNodeOption.FirstOrDefault(x => x.Value == nodeOption).Key;
                    _conversationOptionToDialogueNodeOption.Remove(key);
                }
                _conversationOptionToDialogueNodeOption.Add(opt, nodeOption);
            }
        }
        return conversationOptions;
    }

    public void LocalizeUpdate(string Key, ref string LocalizeText)
    {
        // The current text is kept when the lookup returns null or empty.
        string Text = LocalizeManager.DialogueFile.GetTranslation(Key);
        if(!string.IsNullOrEmpty(Text))
            LocalizeText = Text;
    }

	public ConversationOption GetNodeOptionAt(int index)
	{
        // Rebuilds the whole list, so index counts only the returned options, not every raw node
        // option.
        return GetNodeOptions()[index];	
	}

	//// CALL /////////////////
	public void CallOption(ConversationOption option)
	{
        // Stops a pending auto choice so it cannot fire after this one.
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }

        if ( _audio != null && _audio.isPlaying )
		{
			_audio.Stop();
		}
		// The post event is sent before moving on, while currentNode is still the node the option
		// belongs to.
		FireOptionPostEvent(option);
        // The pick is recorded only if this exact object came from the latest GetNodeOptions call.
        if (option.isShownOncePerConversation && _conversationOptionToDialogueNodeOption.ContainsKey(option))
        {
            _oncePerConversationOptions.Add(_conversationOptionToDialogueNodeOption[option]);
        }
		// Assigning the target resolves the next node, or ends the conversation when the target is
		// null.
		workingNode = currentNode.options[option.id].target;
	}

	//// EVENTS ///////////////

	
	private NodeOptionPreRQResults CheckNodeOptionPrerequisite(DialogueNodeOption option)
	{
        // Without a precondition, the static flags are left untouched.
        if (string.IsNullOrEmpty(option.preCondition))
        {
            return NodeOptionPreRQResults.CreateDefault();
        }
        // The flags are reset to defaults before the message, so a receiver only needs to set
        // those that change.
        lastCheckPassed = true;
        conversationOptionIsDisabled = false;
        conversationOptionIsHide = false;
        SafeSendMessage(option.preCondition, option.preConditionParameterSet);
        return new NodeOptionPreRQResults(lastCheckPassed, conversationOptionIsDisabled, conversationOptionIsHide);
    }

    private bool CheckChoiceOptionPrerequisite(DialogueChoiceOption option)
    {
        // Unlike the node-option check, only lastCheckPassed is reset and read here.
        lastCheckPassed = true;
        SafeSendMessage(option.condition, option.conditionParameterSet);
        return lastCheckPassed;
    }


	
	private void FireOptionPostEvent(ConversationOption option)
	{
        SafeSendMessage(option.postEvent, option.postEventParameterSet);
    }

	// AUDIO /////////

	public void PlayNodesAudio()
	{
        if (doPlayAudio && currentNode.Audio[currentLanguageIndex] != null)
		{
			_audio.clip = currentNode.Audio[currentLanguageIndex];
            // The delay is the global normalPlayDelay plus the node's per-language delay; for
            // example, 0.2 + 0.5 starts playback after 0.7 seconds.
            _audio.PlayDelayed(normalPlayDelay + currentNode.AudioDelay[currentLanguageIndex]);
        }
	}

    public AudioClip GetNodesAudioClip()
    {
        return currentNode.Audio[currentLanguageIndex];
    }

    public Sprite GetNodeFaceSprite()
	{
		return currentNode.FaceChip;
	}

    public string GetName()
    {
        // A NameIndex of 0 means no speaker name and returns null. Other values index the Names
        // list of the StoryNames asset, which is loaded from Resources on every call.
        if(currentNode.NameIndex == 0)
        {
            return null;
        }

        List<string> storyNames = new List<string>();
        storyNames.AddRange(((StoryNames)Resources.Load("StoryNames")).Names);
        return storyNames[currentNode.NameIndex];
    }

    public Sprite GetNodeStandingSprite()
	{
		return currentNode.Standing;
	}
	
	
	private void NotShown()
	{
		// A message receiver that a condition string can name; it marks the check in progress as
		// failed.
		lastCheckPassed = false;
	}

    private void CleanConversationOptions()
    {
        // Clears both the picked once-only options and their mapping, so all once-only options
        // become available again.
        if (_oncePerConversationOptions.Count > 0)
        {
            _oncePerConversationOptions.Clear();
        }

        if (_conversationOptionToDialogueNodeOption.Count > 0)
        {
            _conversationOptionToDialogueNodeOption.Clear();
        }
    }

    public void SetAutoChoiceDelay(float delay)
    {
        // This delay applies only to the next node that becomes current; see the currentNode
        // setter.
        _autoChoiceDelay = delay;
    }

    public void SafeSendMessage(string eventWithParam, DialogueParameterSetBase soParameterSet)
    {
        // Null or empty names, or strings that fail to parse, send nothing.
        if (!string.IsNullOrEmpty(eventWithParam))
        {
            var parametarizedCall = new ParametarizedMethodCall();
            bool hasPsParam = soParameterSet != null;
            if (parametarizedCall.TryInitialize(eventWithParam, hasPsParam))
            {
                // A parameter set, when given, takes precedence over parameters parsed from the
                // string. Otherwise any parsed parameters are sent, or else a message with no
                // argument. DontRequireReceiver means a missing receiver raises no error.
                if (hasPsParam)
                {
                    SendMessage(parametarizedCall.methodName, soParameterSet, _requireReceiver);
                }
                else if (parametarizedCall.hasParameters)
                {
                    SendMessage(parametarizedCall.methodName, parametarizedCall.parameters, _requireReceiver);
                }
                else
                {
                    SendMessage(parametarizedCall.methodName, _requireReceiver);
                }
            }
        }
    }

}
