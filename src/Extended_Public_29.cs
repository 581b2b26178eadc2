/*
 * Sets OnePassive. After its owner uses a skill while Recovery equals HP, it adds a temporary
 * S_Public_29 skill, marked isExcept with AutoDelete 1, to the ally team.
 */
using System;
using GameDataEditor;

public class Extended_Public_29 : Skill_Extended, IP_SkillUse_User_After
{
	public override string DescExtended(string desc)
	{
		// &name in the description becomes the character's name.
		return base.DescExtended(desc).Replace("&name", this.BChar.Info.Name);
	}

	public override void Init()
	{
		base.Init();
		this.OnePassive = true;
	}

	public void SkillUseAfter(Skill SkillD)
	{
		if (this.BChar.Recovery == this.BChar.HP)
		{
			Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Public_29, this.BChar, this.BChar.MyTeam);
			skill.isExcept = true;
			skill.AutoDelete = 1;
			BattleSystem.instance.AllyTeam.Add(skill, true);
		}
	}
}
