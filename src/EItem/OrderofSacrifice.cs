/*
 * Equipment adding heal bonus, dodge and RES_CC.
 */
namespace EItem
{
    public class OrderofSacrifice : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Heal = 15;
            PlusStat.dod = 5;
            PlusStat.RES_CC = 30;
            base.Init();
        }
    }
}
