/*
 * Passive for the boss hands: when the holder's HP reaches 0 or lower it is set back to 1 and the
 * hand is marked Broken. The Broken setter also switches the Vanish stat.
 */
using System;
using UnityEngine;

//적 최종 보스
public class P_S2_MainBoss_Handbuffs : Buff,IP_HPChange
{
    private bool _Broken;
    public P_S2_MainBoss_Handbuffs() : base()
    {
    }

    public bool Broken
    {
        get
        {
            return _Broken;
        }

        set
        {
            _Broken = value;
            // The setter keeps Vanish in step with the Broken flag.
            PlusStat.Vanish = _Broken;
        }
    }

    public void HPChange(BattleChar Char, bool Healed)
    {
        if (Char.HP<=0)
        {
            Char.HP = 1;
            Broken = true;
        }
    }
}
