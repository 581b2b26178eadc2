/*
 * Equipment adding critical chance, 25 critical damage and a little hit.
 */
using I2.Loc;
namespace EItem
{
    public class Deadeye : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = 7;
            PlusStat.PlusCriDmg = 25;
            PlusStat.hit = 3;
        }
    }
}
