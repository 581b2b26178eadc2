/*
 * Each fixed update, gives every living ally of the bearer who lacks it the Buff_B_Phoenix_4_T
 * buff, passing the bearer to BuffAdd. The BuffFind check stops a second copy being added on later
 * ticks.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class B_Phoenix_4 : Buff
{
    public B_Phoenix_4() : base() {}
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        foreach(var i in BChar.BattleInfo.AllyTeam.Chars)
        {
            if(!i.IsDead)
                if(!i.BuffFind(GDEItemKeys.Buff_B_Phoenix_4_T, false))
                i.BuffAdd(GDEItemKeys.Buff_B_Phoenix_4_T, BChar, false, 0, false, -1, false);
        }
    }
}
