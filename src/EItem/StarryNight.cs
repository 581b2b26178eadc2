/*
 * Equipment that only adds 4 flat dodge.
 */
namespace EItem
{
    public class StarryNight : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 4;
            base.Init();
        }
    }
}
