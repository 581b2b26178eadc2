/*
 * Equipment raising damage and heal and lowering HIT_DOT by 50. It puts B_StellarHand on any
 * non-ally it damages, which lowers that target's hit and cri.
 */
using GameDataEditor;
using Map;
namespace EItem
{
    public class StellarHand : EquipBase, IP_SkillUse_Target
    {
        public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
        {
            // Hits dealing 0 damage apply nothing.
            if(DMG >= 1 && !hit.Info.Ally)
            {
                hit.BuffAdd(GDEItemKeys.Buff_B_StellarHand, BChar);
            }
        }
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 15;
            PlusPerStat.Heal = 10;
            PlusStat.cri = -5;
            PlusStat.HIT_DEBUFF = 20;
            PlusStat.HIT_DOT = -50f;
            PlusStat.hit = 3;
        }
    }
}
