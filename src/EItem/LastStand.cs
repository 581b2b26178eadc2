/*
 * Equipment adding defense at a debuff resistance cost that, when an HP change leaves the wearer
 * at or below zero, buffs it, clears IsDead, takes itself off and heals the wearer by max HP.
 */
namespace EItem
{
    public class LastStand : EquipBase, IP_HPChange
    {
        public void HPChange(BattleChar Char, bool Healed)
        {
            if (Char.HP <= 0)
            {
                Char.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_LastStand, Char);
                Char.IsDead = false;
                for (int i = 0; i < Char.Info.Equip.Count; i++)
                {
                    if (Char.Info.Equip[i] == MyItem)
                    {
                        Char.Info.Equip[i] = null;
                    }
                }
                // Stats are recomputed after the item is removed, so the heal amount is max HP
                // without this item's bonuses.
                Char.Info.ForceGetStat();
                Char.Heal(Char, Char.Info.get_stat.maxhp, true);
            }
        }

        public override void Init()
        {
            base.Init();
            PlusStat.def = 10;
            PlusStat.RES_DEBUFF = -20;
        }
    }
}
