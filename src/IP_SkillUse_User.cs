using System.Collections.Generic;

/// <summary>
/// Called when the owner uses a skill.
/// </summary>
public interface IP_SkillUse_User
{
    void SkillUse(Skill SkillD, List<BattleChar> Targets);
}
