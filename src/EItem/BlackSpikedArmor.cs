/*
 * Equipment that raises max HP and three resistances and, on each hit taken, deals half the
 * damage, rounded down, back to the skill's user through OnlyDamage.
 */
namespace EItem
{
    public class BlackSpikedArmor : EquipBase, IP_Hit
    {
        public void Hit(SkillParticle SP, int Dmg, bool Cri)
        {
            // Integer division: 7 damage returns 3, and 1 returns 0.
            SP.UseStatus.OnlyDamage(Dmg / 2);
        }

        public override void Init()
        {
            PlusPerStat.MaxHP = 25;
            PlusStat.RES_CC = 20;
            PlusStat.RES_DEBUFF = 20;
            PlusStat.RES_DOT = 20;
            base.Init();
        }
    }
}
