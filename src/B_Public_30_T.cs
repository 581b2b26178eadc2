/// <summary>
/// Buff whose only effect is setting the holder's Strength stat flag.
/// </summary>
public class B_Public_30_T : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.Strength = true;
	}
}
