/*
 * Revives an incapacitated character: Effect clears the flag, lifts negative HP to zero and heals
 * by Misc.PerToNum of max HP and 20, then PassiveEffect runs; otherwise the item's charge rises by
 * one.
 */
using UnityEngine;
using Film;

namespace AItem
{
    public class LucysNecklace : UseitemBase
    {
        public override void Use(Character CharInfo)
        {
            if(CharInfo.Incapacitated)
            {
                Effect(CharInfo);
                PassiveEffect(CharInfo);
            }
            else
            {
                (MyItem as Item_Active)._ChargeNow += 1;
            }
        }
        public override void Effect(Character CharInfo)
        {
            CharInfo.Incapacitated = false;

            if (CharInfo.Hp <= 0)
            {
                CharInfo.Hp = 0;
            }

            CharInfo.HealHP((int)Misc.PerToNum(CharInfo.get_stat.maxhp, 20), true);
        }
    }
}
