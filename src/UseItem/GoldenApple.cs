/*
 * Four consumables: GoldenApple and Bread play an eating sound, GoldenApple and the two potions
 * heal fixed amounts through HealHP (25, 10 and 20), and Bread runs PassiveEffect and then Effect.
 */
using UnityEngine;
using Film;
using DarkTonic.MasterAudio;

namespace UseItem
{
    public class GoldenApple : UseitemBase
    {
        public override void Use(Character CharInfo)
        {
            MasterAudio.PlaySound("Food Eat 02");
            CharInfo.HealHP(25, true);
        }
    }

    public class Bread : UseitemBase
    {
        public override void Use(Character CharInfo)
        {
            MasterAudio.PlaySound("Food Eat 02");
            PassiveEffect(CharInfo);
            Effect(CharInfo);

        }

        /// <summary>
        /// A Phoenix character calls Eat on its P_Phoenix passive instead of healing; any other
        /// character heals the truncated Misc.PerToNum of max HP and 20.
        /// </summary>
        public override void Effect(Character CharInfo)
        {
            base.Effect(CharInfo);

            if (CharInfo.GetData.Key == GameDataEditor.GDEItemKeys.Character_Phoenix)
            {
                (CharInfo.Passive as P_Phoenix).Eat();
            }
            else
            {
                CharInfo.HealHP((int)Misc.PerToNum(CharInfo.get_stat.maxhp, 20f), true);
            }
        }
    }

    public class HealingPotion : UseitemBase
    {
        public override void Use(Character CharInfo)
        {
            CharInfo.HealHP(10, true);
        }
    }

    public class Extended_GreaterHealingPotion : UseitemBase
    {
        public override void Use(Character CharInfo)
        {
            CharInfo.HealHP(20, true);
        }
    }


}
