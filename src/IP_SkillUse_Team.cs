/// <summary>
/// Called when a member of the owner's team uses a skill.
/// </summary>
public interface IP_SkillUse_Team
{
    void SkillUseTeam(Skill skill);
}
