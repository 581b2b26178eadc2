/// <summary>
/// Lowers the holder's RES_CC and RES_DEBUFF by 10 each.
/// </summary>
public class B_Pierrot_Bat_1_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.RES_CC = -10;
        PlusStat.RES_DEBUFF = -10;
    }
}
