/*
 * Equipment adding defense and critical chance that, on each attack, heals the wearer by
 * Misc.PerToNum of the damage with 15, only when that result is at least 1.
 */
namespace EItem
{
    public class VikingsBlood : EquipBase, IP_SkillUse_Target
    {
        public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
        {
            if (DMG != 0 && Misc.PerToNum(DMG, 15) >= 1)
            {
                BChar.Heal(BChar, Misc.PerToNum(DMG, 15));
            }
        }

        public override void Init()
        {
            PlusStat.def = 10f;
            PlusStat.cri = 3f;
            base.Init();
        }
    }
}
