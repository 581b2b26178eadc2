/*
 * Skill extension holding only a public BattleTeam.DrawInput field, with no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class P_PriestEx : Skill_Extended
{
    public BattleTeam.DrawInput Dinput;
    public P_PriestEx() : base() {}
}
