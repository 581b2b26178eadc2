/*
 * Equipment giving 40 DeadImmune and 10 points to each of the three RES and three HIT status
 * stats.
 */
using GameDataEditor;
namespace EItem
{
    public class Bellofsalvation : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.DeadImmune = 40;
            PlusStat.RES_CC = 10;
            PlusStat.RES_DEBUFF = 10;
            PlusStat.RES_DOT = 10;
            PlusStat.HIT_CC = 10;
            PlusStat.HIT_DEBUFF = 10;
            PlusStat.HIT_DOT = 10;
        }
    }
}
