/*
 * Base class for dialogue events, each stored as its own asset. returnName gives a display label,
 * Click is an empty hook, and EventOn is a coroutine that yields once and ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Dialogical
{
    [Serializable]
    public class DialogueEvent : ScriptableObject
    {
        public virtual string returnName()
        {
            return "Null";
        }
        public virtual void Click(DialogueNode MainNode)
        {

        }
        public virtual IEnumerator EventOn()
        {
            yield return null;
        }
    }
}
