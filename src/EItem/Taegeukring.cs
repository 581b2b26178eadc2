/*
 * Equipment adding 3 atk and 3 reg at a cost of 3 cri.
 */
using GameDataEditor;
namespace EItem
{
    public class Taegeukring : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 3;
            PlusStat.reg = 3;
            PlusStat.cri = -3;
        }
    }
}
