/// <summary>
/// Buff applying -50 percent MaxHP and +30 percent damage.
/// </summary>
public class B_LastStand : Buff
{
    public override void Init()
    {
        PlusPerStat.MaxHP = -50;
        PlusPerStat.Damage = 30;
    }
}
