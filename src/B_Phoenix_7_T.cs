/*
 * Buff whose Init sets its percentage stat bonuses to 15 for Damage and 33 for Heal.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_7_T : Buff
{
    public B_Phoenix_7_T() : base() { }
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 15;
        PlusPerStat.Heal = 33;
    }
}
