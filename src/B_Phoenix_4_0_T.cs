/*
 * While this buff is on a character, every damage-take callback sets resist to true, so each
 * incoming hit is flagged as resisted.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_4_0_T : Buff, IP_DamageTake
{
    public B_Phoenix_4_0_T() : base() {}
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        resist = true;
    }
}
