/// <summary>
/// A balloon variant: when it dies it fires Skill_S_Ballon_1, and its aura gives other enemies
/// Buff_B_Ballon_P_0.
/// </summary>
public class B_Ballon_P : B_BoomBallon_P
{
    public override void BallonInit()
    {
        EnableKey = GameDataEditor.GDEItemKeys.Skill_S_Ballon_1;
        UseBuff = GameDataEditor.GDEItemKeys.Buff_B_Ballon_P_0;
    }
}
