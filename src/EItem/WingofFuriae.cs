/*
 * Equipment adding dodge and RES_DEBUFF at a cost of 25 per-stat max HP.
 */
namespace EItem
{
    public class WingofFuriae : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 12;
            PlusStat.RES_DEBUFF = 20;

            PlusPerStat.MaxHP = -25;
            base.Init();
        }
    }
}
