/// <summary>
/// Adds 15 PlusPerStat.Damage per stack.
/// </summary>
public class B_Statue1_T_0:Buff
{
    public override void Init()
    {
        PlusPerStat.Damage = 15 * StackNum;
        base.Init();
    }
}
