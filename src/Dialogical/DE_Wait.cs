/*
 * Dialogue event whose only override is its label; EventOn is the base single-frame wait.
 */
using UnityEngine;
using System;

namespace Dialogical
{
    [Serializable]
    public class DE_Wait : DialogueEvent
    {
        public override string returnName()
        {
            return "대기";
        }
    }
}
