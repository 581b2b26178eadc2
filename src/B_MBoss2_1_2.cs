/// <summary>
/// A Lucy buff with AllBuff set. While it exists, B_MBoss2_1_P and Extended_Mboss2_Skill_P drop
/// skill Counting to 0. It removes itself as soon as the team uses a non-Lucy skill other than
/// Skill_S_MBoss2_1_5.
/// </summary>
public class B_MBoss2_1_2 : LucyBuff, IP_SkillUse_Team
{
    public override void Init()
    {
        base.Init();
        AllBuff = true;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    public void SkillUseTeam(Skill skill)
    {
        if (skill.MySkill.KeyID != GameDataEditor.GDEItemKeys.Skill_S_MBoss2_1_5 && !skill.Master.IsLucy)
        {
            SelfDestroy();
        }
    }
}
