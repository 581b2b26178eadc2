/*
 * Equipment adding 20 per-stat damage and 30 RES_DEBUFF.
 */
namespace EItem
{
    public class OrderofValiancy : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 20;
            PlusStat.RES_DEBUFF = 30;
            base.Init();
        }
    }
}
