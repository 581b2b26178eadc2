/*
 * Equipment adding 6, 66 and 666 to HIT_CC, HIT_DEBUFF and HIT_DOT, plus 18 dodge.
 */
namespace EItem
{
    public class DevilsHorn : EquipBase
    {
        public override void Init()
        {
            PlusStat.HIT_CC = 6;
            PlusStat.HIT_DEBUFF = 66;
            PlusStat.HIT_DOT = 666;
            PlusStat.dod = 18;
            base.Init();
        }
    }
}
