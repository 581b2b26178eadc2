/*
 * Adds damage and HIT stats. When Turn1 fires, a wearer whose role key is DPS gets B_KingEquip_0,
 * matching the Armor for Tank and the Cape for Support.
 */
using GameDataEditor;
namespace EItem
{
    public class King_Sword : EquipBase, IP_PlayerTurn_1
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 25;
            PlusStat.HIT_CC = 15;
            PlusStat.HIT_DEBUFF = 15;
            PlusStat.HIT_DOT = 15;
        }
        public void Turn1()
        {
            if (MyChar != null && MyChar.GetData.Role.Key == GDEItemKeys.CharRole_Role_DPS)
            {
                BChar.BuffAdd(GDEItemKeys.Buff_B_KingEquip_0, BChar);
            }
        }
    }
}
