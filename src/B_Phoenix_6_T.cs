/*
 * Buff whose Init sets the Vanish flag of its stat bonus to true; it has no other behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_6_T : Buff
{
    public B_Phoenix_6_T() : base() {}

    public override void Init()
    {
        base.Init();
        this.PlusStat.Vanish = true;
    }
}
