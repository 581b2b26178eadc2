/// <summary>
/// Buff granting +10 percent damage and +5 dod while held.
/// </summary>
public class B_DochiHat : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 10;
        PlusStat.dod = 5;
    }
}
