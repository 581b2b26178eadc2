/*
 * After each use, adds a temporary StraightFlush_0 skill owned by the user to the team.
 */
using GameDataEditor;

public class Extended_StraightFlush : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        BChar.MyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_StraightFlush_0, BChar, BChar.MyTeam), true);
    }
}
