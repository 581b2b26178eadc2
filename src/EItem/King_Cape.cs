/*
 * Adds healing and RES stats. When Turn1 fires, a wearer whose role key is Support gets
 * B_KingEquip_0, the same buff the Armor and Sword give their roles.
 */
using GameDataEditor;
namespace EItem
{
    public class King_Cape : EquipBase, IP_PlayerTurn_1
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 25;
            PlusStat.RES_CC = 15;
            PlusStat.RES_DEBUFF = 15;
            PlusStat.RES_DOT = 15;
        }
        public void Turn1()
        {
            if (MyChar != null && MyChar.GetData.Role.Key == GDEItemKeys.CharRole_Role_Support)
            {
                BChar.BuffAdd(GDEItemKeys.Buff_B_KingEquip_0, BChar);
            }
        }
    }
}
