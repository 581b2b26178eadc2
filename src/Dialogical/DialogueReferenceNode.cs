/*
 * Node whose only data is a link to another instantiable node.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Dialogical
{
    [Serializable]
    public class DialogueReferenceNode : InstantiableNode
    {
        [SerializeField] public InstantiableNode target;
    }
}
