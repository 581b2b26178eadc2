/*
 * Equipment adding HIT_DOT. Once at battle start, it tags each deck skill of the wearer with one
 * of three extensions chosen by target type: enemy-targeting, single ally or self, or all allies.
 */
using GameDataEditor;
using Map;
using UnityEngine;


namespace EItem
{
    public class GasMask : EquipBase, IP_BattleStart_Ones
    {
        public void BattleStart(BattleSystem Ins)
        {
            // Only Skills_Deck is scanned, and only at battle start, so skills created later in
            // the fight get no extension.
            foreach(Skill data in Ins.AllyTeam.Skills_Deck)
            {
                if(data.Master == BChar)
                {
                    // Target types outside all three groups, such as all_onetarget, get no
                    // extension.
                    if(data.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy ||
                        data.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy ||
                        data.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom ||
                        data.MySkill.Target.Key == GDEItemKeys.s_targettype_random_enemy)
                        data.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_GasMast_Ex_enemyt));

                    if (data.MySkill.Target.Key == GDEItemKeys.s_targettype_ally ||
                        data.MySkill.Target.Key == GDEItemKeys.s_targettype_otherally ||
                        data.MySkill.Target.Key == GDEItemKeys.s_targettype_self)
                        data.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_GasMast_Ex_allyt));

                    // Only all_ally gets the allally extension; all_other is not listed.
                    if (data.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally)
                        data.ExtendedAdd_Battle(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_GasMast_Ex_allally));
                }
            }
        }
        public override void Init()
        {
            base.Init();
            PlusStat.HIT_DOT = 10;   
        }
    }
}
