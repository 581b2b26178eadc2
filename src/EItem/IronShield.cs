/*
 * Equipment lowering crihit by 20 and cri by 6, with 15 def.
 */
using GameDataEditor;
namespace EItem
{
    public class IronShield : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.crihit = -20;
            PlusStat.def = 15;
            PlusStat.cri = -6;
        }
    }
}
