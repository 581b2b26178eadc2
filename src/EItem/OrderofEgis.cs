/*
 * Equipment adding defense, DeadImmune and HIT_CC bonuses.
 */
namespace EItem
{
    public class OrderofEgis : EquipBase
    {
        public override void Init()
        {
            PlusStat.def = 10;
            PlusStat.DeadImmune = 10;
            PlusStat.HIT_CC = 30;

            base.Init();
        }
    }
}
