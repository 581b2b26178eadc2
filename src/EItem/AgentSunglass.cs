/*
 * Equipment that adds flat hit and sets HitMaximum, and on each damaging hit whose hit percentage
 * reaches 100 recomputes the critical flag, adding the excess over 100 to the critical chance
 * input.
 */
namespace EItem
{
    public class AgentSunglass : EquipBase, IP_DamageChange
    {
        public int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri)
        {
            int per = Target.HitPerNum(SkillD.Master, SkillD);
            // Example: per 115 adds 15 to the critical input; below 100, Cri stays as the caller
            // set it and Damage is always returned unchanged.
            if (per >= 100)
            {
                Cri = SkillD.Master.GetCri(SkillD.MySkill.Effect_Target.CRI + (int)SkillD.PlusSkillStat.cri +
                    Target.GetStat.crihit + (per - 100));
            }
            return Damage;
        }

        public override void Init()
        {
            base.Init();
            PlusStat.HitMaximum = true;
            PlusStat.hit = 17;
        }
    }
}
