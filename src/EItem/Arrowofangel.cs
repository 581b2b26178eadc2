/*
 * Equipment granting flat attack and hit plus HIT_CC and HIT_DEBUFF bonuses.
 */
namespace EItem
{
    public class Arrowofangel : EquipBase
    {
        public override void Init()
        {
            PlusStat.atk = 4;
            PlusStat.hit = 5;
            PlusStat.HIT_CC = 15;
            PlusStat.HIT_DEBUFF = 35;
            base.Init();
        }
    }
}
