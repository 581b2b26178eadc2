/*
 * Equipment adding 40 per-stat damage and HIT_DOT at a cost of 25 per-stat max HP.
 */
namespace EItem
{
    public class WhipofFuriae : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 40;
            PlusStat.HIT_DOT = 20;

            PlusPerStat.MaxHP = -25;
            base.Init();
        }
    }
}
