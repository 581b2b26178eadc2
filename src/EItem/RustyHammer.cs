/*
 * Equipment adding 30 to both PlusCriDmg and PlusCriHeal.
 */
namespace EItem
{
    public class RustyHammer : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.PlusCriDmg = 30;
            PlusStat.PlusCriHeal = 30;
        }
    }
}
