using System.Collections.Generic;

/// <summary>
/// Called when any member of the player team uses a skill.
/// </summary>
public interface IP_SkillUse_PlayerTeam
{
    void SkillUsePlayer(Skill SkillD, List<BattleChar> Targets);
}
