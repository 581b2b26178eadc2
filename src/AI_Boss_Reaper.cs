/*
 * Picks the boss's skill and targets for each action. An ActionCount of 0 uses skill slot 0, a
 * single entry in EnemyList uses slot 3, and otherwise slot 1 or 2 is chosen at random.
 * Skill_S_Boss_Reaper_0 targets the owner of the first ally skill that carries the
 * SkillExtended_Reaper_Ex_0 mark, and falls back to the base AI when no skill has it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI_Boss_Reaper : AI
{
    public override Skill SkillSelect(int ActionCount)
    {
        if (ActionCount == 0)
        {
            return BChar.Skills[0];
        }
        if (BattleSystem.instance.EnemyList.Count == 1)
        {
            return BChar.Skills[3];
        }
        List<Skill> randomSkill = new List<Skill>
        {
            BChar.Skills[1],
            BChar.Skills[2]
        };
        return SkillRandomSelect(randomSkill);
    }

    public override List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        if (SelectedSkill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_Boss_Reaper_0)
        {
            List<BattleChar> TargetCharList = new List<BattleChar>();
            foreach (var item in BattleSystem.instance.AllyTeam.Skills)
            {
                // This returns at the first match, so exactly one target comes back. The mark is
                // placed by B_Enemy_Boss_Reaper_P.
                if (item.ExtendedFind("SkillExtended_Reaper_Ex_0", true) != null)
                {
                    TargetCharList.Add(item.Master);
                    return TargetCharList;
                }
            }
        }
        return base.TargetSelect(SelectedSkill);
    }
}
