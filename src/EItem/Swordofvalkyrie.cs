/*
 * Equipment that only adds 5 flat defense.
 */
namespace EItem
{
    public class Swordofvalkyrie : EquipBase
    {
        public override void Init()
        {
            PlusStat.def = 5;
            base.Init();
        }
    }
}
