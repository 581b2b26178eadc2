/*
 * Three item variants: SweetPotato adds 1 max HP, while SweetPotato_0 and SweetPotato_1 add 10 and
 * 13 max HP and heal the wearer at battle end by Misc.PerToNum of max HP with 20 and with 30.
 */
namespace EItem
{
    public class SweetPotato : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 1;
        }
    }

    public class SweetPotato_0 : EquipBase, IP_BattleEnd
    {
        public void BattleEnd()
        {
            BChar.Heal(BChar, Misc.PerToNum(BChar.GetStat.maxhp, 20), false, true);
        }

        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 10;
        }
    }

    public class SweetPotato_1 : EquipBase, IP_BattleEnd
    {
        public void BattleEnd()
        {
            BChar.Heal(BChar, Misc.PerToNum(BChar.GetStat.maxhp, 30), false, true);
        }

        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 13;
        }
    }
}
