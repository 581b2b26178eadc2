/// <summary>
/// Adds 15 PlusPerStat.Damage per stack, for example 45 at three stacks.
/// </summary>
public class B_MBoss2_1_0_B : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 15 * StackNum;
    }
}
