/// <summary>
/// Buff adding 15 hit and 50 crit damage, and setting HitMaximum.
/// </summary>
public class B_Public_31_T : Buff
{
	public override void Init()
	{
		base.Init();
		this.PlusStat.hit = 15f;
		this.PlusStat.PlusCriDmg = 50f;
		this.PlusStat.HitMaximum = true;
	}
}
