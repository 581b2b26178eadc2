/*
 * Equipment that rolls a random enchant, keeps its stats as the item's own, then swaps the visible
 * enchant for a random curse enchant.
 */
using GameDataEditor;
namespace EItem
{
    public class RabbitMask : EquipBase
    {
        public override void Init()
        {
            base.Init();

            if (MyItem != null)
            {
                MyItem.Curse = new EquipCurse();
                ItemEnchant.RandomEnchant(MyItem, string.Empty, true);
                // Adds on top of PlusStat's current values rather than replacing them.
                PlusStat += MyItem.Enchant.EnchantData.PlusStat;
                PlusPerStat += MyItem.Enchant.EnchantData.PlusPerStat;
                MyItem.Enchant = ItemEnchant.RandomCurseEnchant(MyItem);
                MyItem._Isidentify = true;
            }

        }
    }
}
