/*
 * Equipment adding 25 to both PlusCriDmg and PlusCriHeal, nothing else.
 */
using GameDataEditor;
namespace EItem
{
    public class Rustydagger : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.PlusCriDmg = 25;
            PlusStat.PlusCriHeal = 25;
        }
    }
}
