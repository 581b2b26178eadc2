/*
 * Equipment trading 10 critical chance for 66 critical damage, plus attack.
 */
namespace EItem
{
    public class HandPrintofGrimReaper : EquipBase
    {
        public override void Init()
        {
            PlusStat.atk = 2;
            PlusStat.cri = -10;
            PlusStat.PlusCriDmg = 66;
            base.Init();
        }
    }
}
