/// <summary>
/// Called after the owner's skill has been used.
/// </summary>
public interface IP_SkillUse_User_After
{
    void SkillUseAfter(Skill SkillD);
}
