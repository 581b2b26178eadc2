/*
 * Equipment boosting hit, max HP, speed and defense at a dodge cost; when an enemy hits the wearer
 * for at least 1, that enemy gets Buff_B_Common_Rest from the wearer.
 */
namespace EItem
{
    public class HeartofIceSpirit : EquipBase, IP_Hit
    {
        public void Hit(SkillParticle SP, int Dmg, bool Cri)
        {
            // Ally attackers and hits of 0 leave no buff.
            if (SP.UseStatus.Info.Ally == false)
            {
                if (Dmg >= 1)
                {
                    SP.UseStatus.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Common_Rest, BChar, false, 33);
                }
            }
        }

        public override void Init()
        {
            PlusStat.dod = -25;
            PlusStat.hit = 10;
            PlusPerStat.MaxHP = 15;
            PlusStat.spd = 2;
            PlusStat.def = 15;
            base.Init();
        }
    }
}
