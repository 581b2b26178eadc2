using System.Collections.Generic;

/// <summary>
/// A skill extension that only calls the base SkillUseSingle and adds nothing of its own.
/// </summary>
public class Extended_MBoss2_1_6 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }
}
