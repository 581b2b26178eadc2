/*
 * Equipment adding hit, critical chance and RES_CC that gives its wearer the HuntersNose buff at
 * every player turn.
 */
namespace EItem
{
    public class HuntersNose : EquipBase, IP_PlayerTurn
    {
        public override void Init()
        {
            PlusStat.hit = 4;
            PlusStat.cri = 4;
            PlusStat.RES_CC = 33;
            base.Init();
        }
        public void Turn()
        {
            BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_HuntersNose, BChar);
        }
    }
}
