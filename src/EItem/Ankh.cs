/*
 * Equipment raising healing 15 percent, HIT_DEBUFF by 28 and RES_CC by 10, while lowering cri by
 * 7.
 */
using GameDataEditor;
namespace EItem
{
    public class Ankh : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 15;
            PlusStat.HIT_DEBUFF = 28;
            PlusStat.RES_CC = 10;
            PlusStat.cri = -7;
        }
    }
}
