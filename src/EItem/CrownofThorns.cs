/*
 * Equipment with heal, dodge and DeadImmune bonuses that, on every FixedUpdate while its wearer's
 * HP is at or below zero, scans the team's skills and attaches the CrownofThorns extension to each
 * of the wearer's skills with TargetHeal of at least 1.
 */
using GameDataEditor;

namespace EItem
{
    public class CrownofThorns : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Heal = 15;
            PlusStat.dod = 5;
            PlusStat.DeadImmune = 22;
            base.Init();
        }

        public override void FixedUpdate()
        {
            if (BChar != null)
            {
                if (BChar.HP <= 0)
                {
                    foreach (Skill skill in BChar.MyTeam.Skills)
                    {
                        if (skill.Master == BChar)
                        {
                            if (skill.TargetHeal >= 1)
                            {
                                // The lookup name must match the extension added below, or the
                                // per-frame poll would add it again on every frame.
                                if (skill.ExtendedFind("Extended_CrownofThorns") == null)
                                {
                                    skill.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_CrownofThorns_Ex));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
