/*
 * Abstract, memberless base for parameter-set assets that dialogue options can reference.
 */
using UnityEngine;

namespace Dialogical.ParameterSets
{
    public abstract class DialogueParameterSetBase : ScriptableObject
    {
    }
}
