using System.Collections.Generic;

/// <summary>
/// Called when a member of the owner's team uses a skill on targets.
/// </summary>
public interface IP_SkillUse_Team_Target
{
    void SkillUseTeam_Target(Skill skill, List<BattleChar> Targets);
}
