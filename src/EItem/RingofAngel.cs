/*
 * Equipment adding small attack, max HP and reg, and 55 to each of RES_DOT, RES_CC and RES_DEBUFF.
 */
namespace EItem
{
    public class RingofAngel : EquipBase
    {
        public override void Init()
        {
            PlusStat.atk = 2;
            PlusStat.maxhp = 4;
            PlusStat.reg = 2;
            PlusStat.RES_DOT = 55;
            PlusStat.RES_CC = 55;
            PlusStat.RES_DEBUFF = 55;
            base.Init();
        }
    }
}
