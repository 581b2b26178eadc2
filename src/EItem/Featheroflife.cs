/*
 * Equipment that cuts per-stat max HP by 50 and sets Strength; when unresisted damage of at least
 * 1 lands while the wearer's HP is at or below zero, it buffs the wearer, marks the damage
 * resisted and takes itself off.
 */
namespace EItem
{
    public class Featheroflife : EquipBase, IP_DamageTake
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.MaxHP = -50;
            PlusStat.Strength = true;
        }

        public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
        {
            if (resist == false)
            {
                if (BChar.HP <= 0)
                {
                    if (Dmg >= 1)
                    {
                        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Featheroflife, BChar);
                        resist = true;
                        // The buff and resist flag are set first; then every equipment slot
                        // holding this item is set to null.
                        for (int i = 0; i < BChar.Info.Equip.Count; i++)
                        {
                            if (BChar.Info.Equip[i] == MyItem)
                            {
                                BChar.Info.Equip[i] = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
