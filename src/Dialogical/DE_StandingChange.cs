/*
 * Dialogue event data naming a standing position index and the sprite to show there. It overrides
 * nothing, so it keeps the base label and the single-frame EventOn.
 */
using UnityEngine;
using System;

namespace Dialogical
{
    [Serializable]
    public class DE_StandingChange : DialogueEvent
    {
        [SerializeField]
        public int StandingPosition = 0;
        [SerializeField]
        public Sprite ChangeSprite;
        
    }
}
