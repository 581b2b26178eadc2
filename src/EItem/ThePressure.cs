/*
 * Equipment adding max HP, 18 per-stat damage and hit.
 */
namespace EItem
{
    public class ThePressure : EquipBase
    {
        public override void Init()
        {
            PlusStat.maxhp = 7;
            PlusPerStat.Damage = 18;
            PlusStat.hit = 5;
            base.Init();
        }
    }
}
