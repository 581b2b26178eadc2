/// <summary>
/// Adds 66 AggroPer and 25 DMGTaken to the holder's stats.
/// </summary>
public class B_Pierrot_Bat_0_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.AggroPer = 66;
        PlusStat.DMGTaken = 25;
    }
}
