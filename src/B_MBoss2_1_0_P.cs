/// <summary>
/// Adds a stack to itself at each turn end. Damage counts only the stacks beyond the first: 0 at
/// one stack, 30 at three.
/// </summary>
public class B_MBoss2_1_0_P : Buff, IP_TurnEnd
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 15 * (StackNum-1);
    }
    public void TurnEnd()
    {
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_0_P, BChar);
    }
}
