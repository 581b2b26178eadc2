/*
 * Equipment with dodge, hit, HIT_DEBUFF and RES_DOT bonuses that, through its BattleStart hook,
 * gives its wearer the CamouflageCloak buff with the wearer as source.
 */
namespace EItem
{
    public class CamouflageCloak : EquipBase, IP_BattleStart_Ones
    {
        public void BattleStart(BattleSystem Ins)
        {
            BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_CamouflageCloak, BChar);
        }

        public override void Init()
        {
            base.Init();
            PlusStat.dod = 10;
            PlusStat.hit = 5;
            PlusStat.HIT_DEBUFF = 10;
            PlusStat.RES_DOT = 10;
        }
    }
}
