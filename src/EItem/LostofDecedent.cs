/*
 * Equipment with max HP, defense, crihit and RES_CC whose Strength flag is set by any critical hit
 * taken and cleared by any HP change, healed or not.
 */
namespace EItem
{
    public class LostofDecedent : EquipBase, IP_DamageTake, IP_HPChange
    {
        public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
        {
            if (Cri)
            {
                PlusStat.Strength = true;
                // The stats are recomputed right after each flag change so the wearer's stats
                // reflect it.
                BChar.Info.ForceGetStat();
            }
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
        }

        public void HPChange(BattleChar Char, bool Healed)
        {
            PlusStat.Strength = false;
            BChar.Info.ForceGetStat();
        }

        public override void Init()
        {
            PlusPerStat.MaxHP = 55;
            PlusStat.def = 10;
            PlusStat.crihit = 50;
            PlusStat.RES_CC = 50;
            base.Init();
        }
    }
}
