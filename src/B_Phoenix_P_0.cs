/*
 * Buff with no behaviour of its own beyond the base Buff class.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_P_0 : Buff
{
    public B_Phoenix_P_0() : base() { }
}
