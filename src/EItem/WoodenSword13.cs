/*
 * Equipment adding attack, 13 per-stat damage and 50 Penetration, set after base.Init.
 */
namespace EItem
{
    public class WoodenSword13 : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 2;
            PlusPerStat.Damage = 13;
            PlusStat.Penetration = 50;
        }
    }
}
