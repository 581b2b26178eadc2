/*
 * Adds a stack to itself at each turn end. At one stack it gives -10 MaxHP and -30 damage. Damage
 * rises by 15 per added stack, for example to 0 at three stacks.
 */
using UnityEngine;

public class B_Reaper_3 : Buff, IP_TurnEnd
{
    int Turnnum;
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = -30 + ((StackNum - 1) * 15);
        PlusPerStat.MaxHP = -10;
    }
    public void TurnEnd()
    {
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Reaper_3, BChar);
    }
}
