/*
 * Equipment that boosts healing and HIT_DEBUFF. Each frame in battle it attaches the extension
 * built from SkillExtended_DarkCross_Ex to each team skill of the wearer whose target type is
 * ally, otherally, self, all_ally or all_onetarget.
 */
using GameDataEditor;
using UnityEngine;
using Map;
namespace EItem
{
    public class DarkCross : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 15;
            PlusStat.HIT_DEBUFF = 15;
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // Outside battle there is no team to scan, so the method stops here.
            if (BattleSystem.instance == null) return;
            foreach (Skill skillD in BattleSystem.instance.AllyTeam.Skills)
            {
                if(skillD.Master == BChar)
                {
                    if (skillD.MySkill.Target.Key == GDEItemKeys.s_targettype_ally ||
                        skillD.MySkill.Target.Key == GDEItemKeys.s_targettype_otherally ||
                        skillD.MySkill.Target.Key == GDEItemKeys.s_targettype_self ||
                        skillD.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally ||
                        skillD.MySkill.Target.Key == GDEItemKeys.s_targettype_all_onetarget)
                    {
                        // The lookup uses the name Extended_DarkCross, so a skill already holding
                        // that extension is skipped instead of gaining another copy each frame.
                        if(skillD.ExtendedFind(nameof(Extended_DarkCross)) == null)
                        {
                            skillD.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_DarkCross_Ex));
                        }
                    }
                }
            }
        }
    }
}
