/*
 * Equipment giving 50 cri in exchange for 15 less in each of RES_CC, RES_DEBUFF and RES_DOT.
 */
using GameDataEditor;
namespace EItem
{
    public class BlackMoonSword : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.cri = 50;
            PlusStat.RES_CC = -15;
            PlusStat.RES_DEBUFF = -15;
            PlusStat.RES_DOT = -15;
        }
    }
}
