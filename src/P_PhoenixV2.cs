/*
 * Passive whose Eat clears the character's Incapacitated flag and calls HealHP with its default
 * arguments.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class P_PhoenixV2 : Passive_Char
{
    public P_PhoenixV2() : base() {}
    public void Eat()
    {
        this.MyChar.Incapacitated = false;
        this.MyChar.HealHP();
    }
}
