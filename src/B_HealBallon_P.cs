/// <summary>
/// A balloon variant: when it dies it fires Skill_S_HealBallon_1, and its aura gives other enemies
/// Buff_B_HealBallon_P_0.
/// </summary>
public class B_HealBallon_P : B_BoomBallon_P
{
    public override void BallonInit()
    {
        EnableKey = GameDataEditor.GDEItemKeys.Skill_S_HealBallon_1;
        UseBuff = GameDataEditor.GDEItemKeys.Buff_B_HealBallon_P_0;
    }
}
