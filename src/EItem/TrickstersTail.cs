/*
 * Equipment adding 7 dodge and 8 per-stat heal.
 */
namespace EItem
{
    public class TrickstersTail : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 7;
            PlusPerStat.Heal = 8;
            base.Init();
        }
    }
}
