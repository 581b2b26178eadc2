using System.Collections.Generic;

/// <summary>
/// Called when the owner is targeted by a skill.
/// </summary>
public interface IP_Targeted
{
    void Targeted(Skill SkillD, List<BattleChar> Targets);
}
