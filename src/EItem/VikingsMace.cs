/*
 * Equipment adding atk and HIT_DEBUFF plus 33 HEALTaken and 20 DMGTaken.
 */
using GameDataEditor;
namespace EItem
{
    public class VikingsMace : EquipBase
    {
        public override void Init()
        {
            PlusStat.atk = 2;
            PlusStat.HEALTaken = 33;
            PlusStat.HIT_DEBUFF = 20;
            PlusStat.DMGTaken = 20;
            // Adds 4 to any existing maxhp rather than setting it.
            PlusStat.maxhp += 4;
        }
    }
}
