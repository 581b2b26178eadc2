/// <summary>
/// After the skill is used, sets its user's HP to 0, unless the user is a dummy.
/// </summary>
public class Extended_BoomBallon_1 : Skill_Extended, IP_SkillUse_User_After
{
    public void SkillUseAfter(Skill SkillD)
    {
        if (!BChar.Dummy)
        {
            BChar.HP = 0;
        }
    }
}
