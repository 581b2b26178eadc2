/*
 * Equipment adding def, cri and RES_DEBUFF while cutting PlusCriDmg by 66.
 */
namespace EItem
{
    public class CrossBrooch : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.def = 10;
            PlusStat.cri = 35;
            PlusStat.PlusCriDmg = -66;
            PlusStat.RES_DEBUFF = 20;
        }
    }
}
