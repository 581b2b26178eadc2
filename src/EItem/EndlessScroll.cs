/*
 * Equipment that absorbs each enchantment into its own stats: Enchent moves the enchant's bonuses
 * onto the item, then empties the enchant and renames it with every name gathered so far.
 */
using GameDataEditor;
namespace EItem
{
    public class EndlessScroll : EquipBase, EquipItem_Enchent
    {
        public string EnchantNames;
        public void Enchent()
        {
            PlusStat += MyItem.Enchant.EnchantData.PlusStat;
            PlusPerStat += MyItem.Enchant.EnchantData.PlusPerStat;
            // Names join with no separator, so enchants A then B give "AB".
            EnchantNames += MyItem.Enchant.Name;

            MyItem.Enchant.EnchantData.PlusStat = new Stat();
            MyItem.Enchant.EnchantData.PlusPerStat = new PerStat();
            MyItem.Enchant.Name = EnchantNames;
        }
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 1;
            PlusStat.reg = 1;
            PlusStat.cri = 1;
            PlusStat.dod = 1;

            if (MyItem != null)
            {
                MyItem.Curse = new EquipCurse();
                MyItem._Isidentify = true;
            }
        }
    }
}
