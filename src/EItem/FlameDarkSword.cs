/*
 * Equipment adding damage and hit at a max HP cost; after the last hit of a single-target damaging
 * skill that is not a bonus hit, a random roll may fire an extra S_FlameDarkSword skill from the
 * attacker at the same target.
 */
using GameDataEditor;
namespace EItem
{
    public class FlameDarkSword : EquipBase, IP_SkillUse_Target
    {
        public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
        {
            if (SP.TargetChar.Count == 1)
            {
                if (SP.LastHit)
                {
                    // Skipping PlusHit skills stops the follow-up, which is created with PlusHit
                    // set, from triggering this chain again.
                    if (!SP.SkillData.PlusHit)
                    {
                        if (SP.SkillData.IsDamage)
                        {
                            // Misc.RandomPer gets 100 and 50; only when it returns true is the
                            // follow-up made.
                            if (Misc.RandomPer(100, 50))
                            {
                                Skill s = new Skill();
                                s.PlusHit = true;
                                s.Init(new GDESkillData(GDEItemKeys.Skill_S_FlameDarkSword), SP.UseStatus, BChar.MyTeam);
                                SP.UseStatus.ParticleOut(s, hit);
                            }
                        }
                    }
                }
            }
        }

        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 15;
            PlusStat.hit = 5;
            PlusPerStat.MaxHP = -20;
        }
    }
}
