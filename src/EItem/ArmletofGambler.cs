/*
 * Equipment that cuts per-stat damage and heal by 25 and adds 50 to each of its three critical
 * stats.
 */
namespace EItem
{
    public class ArmletofGambler : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = -25;
            PlusPerStat.Heal = -25;
            PlusStat.cri = 50;
            PlusStat.PlusCriDmg = 50;
            PlusStat.PlusCriHeal = 50;
        }
    }
}
