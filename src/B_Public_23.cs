/*
 * Buff that, when its holder uses a non-basic skill, heals the holder from the buff source's reg
 * stat and then calls SelfStackDestroy.
 */
using System;
using System.Collections.Generic;

public class B_Public_23 : Buff, IP_SkillUse_User
{
	public override string DescExtended()
	{
		// The &a token shows the source's reg passed through PerToNum with 55, cut to an int.
		return base.DescExtended().Replace("&a", ((int)Misc.PerToNum((float)this.Usestate_L.GetStat.reg, 55f)).ToString());
	}

	public void SkillUse(Skill SkillD, List<BattleChar> Targets)
	{
		if (!SkillD.BasicSkill)
		{
			this.BChar.Heal(this.Usestate_L, this.Usestate_L.GetStat.reg, 60, 0, (int)this.Usestate_L.GetStat.cri);
			base.SelfStackDestroy();
		}
	}
}
