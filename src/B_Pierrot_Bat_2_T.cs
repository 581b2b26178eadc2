/// <summary>
/// Lowers the holder's hit stat by 2.
/// </summary>
public class B_Pierrot_Bat_2_T : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.hit = -2;
    }
}
