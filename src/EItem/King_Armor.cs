/*
 * One of three King items. It adds max HP and status stats, and when Turn1 fires, a wearer whose
 * role is Tank receives B_KingEquip_0; the Cape and Sword do the same for Support and DPS.
 */
using GameDataEditor;
namespace EItem
{
    public class King_Armor : EquipBase, IP_PlayerTurn_1
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.MaxHP = 25;
            PlusStat.HIT_CC = 15;
            PlusStat.HIT_DEBUFF = 15;
            PlusStat.HIT_DOT = 15;
            PlusStat.RES_CC = 15;
            PlusStat.RES_DEBUFF = 15;
            PlusStat.RES_DOT = 15;
        }
        public void Turn1()
        {
            if (MyChar != null && MyChar.GetData.Role.Key == GDEItemKeys.CharRole_Role_Tank)
            {
                BChar.BuffAdd(GDEItemKeys.Buff_B_KingEquip_0, BChar);
            }
        }
    }
}
