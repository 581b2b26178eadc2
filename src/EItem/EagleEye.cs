/*
 * Plain stat equipment: adds 15 hit and 2 cri, nothing else.
 */
using GameDataEditor;
namespace EItem
{
    public class EagleEye : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.hit = 15;
            PlusStat.cri = 2;
        }
    }
}
