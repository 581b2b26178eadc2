/*
 * Dialogue node type with no members of its own; it is told apart by its type alone.
 */
using System;
using UnityEngine;

namespace Dialogical
{
    [Serializable]
    public class DialogueStartNode : BaseNode
    {
    }
}
