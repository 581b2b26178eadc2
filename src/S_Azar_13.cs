/*
 * On use, adds two cloned Skill_S_Azar_P_0 cards to the team. Each is mastered by this skill's
 * master, flagged NotCount and isExcept, with AutoDelete 1.
 */
using GameDataEditor;
using System.Collections.Generic;

public class S_Azar_13 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        for (int i = 0; i < 2; i++)
        {
            Skill Azar_P = new Skill();
            Azar_P.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_P_0), MySkill.Master, BChar.MyTeam);
            Azar_P.NotCount = true;
            Azar_P.isExcept = true;
            Azar_P.AutoDelete = 1;

            BChar.MyTeam.Add(Azar_P.CloneSkill(false), true);
        }
    }
}
