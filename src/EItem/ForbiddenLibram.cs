/*
 * Equipment adding critical chance and heal bonus with a HIT_CC penalty; every FixedUpdate in
 * battle it attaches the ForbiddenLibram extension to each of the wearer's ally-team skills that
 * heals.
 */
using GameDataEditor;

namespace EItem
{
    public class ForbiddenLibram : EquipBase
    {
        public override void Init()
        {
            PlusStat.cri = 5;
            PlusPerStat.Heal = 10;
            PlusStat.HIT_CC = -40;
            base.Init();
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (BattleSystem.instance != null)
            {
                foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
                {
                    if (skill.Master == BChar)
                    {
                        if (skill.IsHeal)
                        {
                            // The name lookup stops the per-frame poll from re-adding it; skills
                            // that heal qualify even if they also deal damage.
                            if (skill.ExtendedFind("Extended_ForbiddenLibram") == null)
                            {
                                skill.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_ForbiddenLibram_Ex));
                            }
                        }
                    }
                }
            }
        }
    }
}
