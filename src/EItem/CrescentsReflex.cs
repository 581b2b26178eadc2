/*
 * Equipment adding 3 to each of seven flat stats: attack, defense, critical, dodge, hit, max HP
 * and reg.
 */
namespace EItem
{
    public class CrescentsReflex : EquipBase
    {
        public override void Init()
        {
            PlusStat.atk = 3;
            PlusStat.def = 3;
            PlusStat.cri = 3;
            PlusStat.dod = 3;
            PlusStat.hit = 3;
            PlusStat.maxhp = 3;
            PlusStat.reg = 3;
            base.Init();
        }
    }
}
