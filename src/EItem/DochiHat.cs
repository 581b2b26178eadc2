/*
 * Equipment adding heal bonus; each heal of at least 1 by the wearer gives the healed target the
 * DochiHat buff.
 */
namespace EItem
{
    public class DochiHat : EquipBase, IP_Heal_User
    {
        public int Heal_User(BattleChar Target, int HealNum)
        {
            if (HealNum >= 1)
            {
                Target.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_DochiHat, BChar);
            }
            // The hook returns 0 whatever the heal amount.
            return 0;
        }

        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 10;
        }
    }
}
