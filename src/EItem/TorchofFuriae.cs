/*
 * Equipment adding 30 per-stat heal and some critical chance at a cost of 25 per-stat max HP.
 */
namespace EItem
{
    public class TorchofFuriae : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Heal = 30;
            PlusStat.cri = 3;

            PlusPerStat.MaxHP = -25;
            base.Init();
        }
    }
}
