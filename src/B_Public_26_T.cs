/// <summary>
/// Buff lowering the holder's Damage percent stat by 40 until a damage-dealing skill is used.
/// </summary>
public class B_Public_26_T : Buff, IP_SkillUse_User_After
{
	public override void Init()
	{
		base.Init();
		this.PlusPerStat.Damage = -40;
	}

	public void SkillUseAfter(Skill SkillD)
	{
		if (SkillD.IsDamage)
		{
			this.SelfDestroy();
		}
	}
}
