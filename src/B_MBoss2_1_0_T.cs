/*
 * When this buff reaches 4 stacks, it waits half a second and kills its holder. It then gives one
 * stack of itself, sourced from Usestate_L, to each living ally. Spreading it this way lets the
 * stacks build up on other characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class B_MBoss2_1_0_T : Buff
{
    public override void Init()
    {
        base.Init();
        if(StackNum >= 4)
        {
            BattleSystem.DelayInput(Dead());
        }
    }
    public IEnumerator Dead()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        BChar.Dead(false);
        foreach (var item in BattleSystem.instance.AllyTeam.AliveChars)
        {
            item.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_0_T, Usestate_L);
        }
    }
}
