/*
 * Recasts the ally skills used in the previous turn, each by its original user.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_13 : Skill_Extended
{
	public List<Skill> TeamSkill = new List<Skill>();

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		this.TeamSkill.Clear();
		foreach (BattleLog battleLog in BattleSystem.instance.BattleLogs)
		{
			// Keeps only logs from last turn by living allies other than the dummy and Lucy, and
			// skips free uses and basic skills.
			if (battleLog.Turn == BattleSystem.instance.TurnNum - 1 && battleLog.WhoUse.Info.Ally && !battleLog.UsedSkill.FreeUse && battleLog.WhoUse != BattleSystem.instance.DummyChar && battleLog.WhoUse != BattleSystem.instance.AllyTeam.LucyChar && !battleLog.UsedSkill.BasicSkill && !battleLog.WhoUse.IsDead)
			{
				this.TeamSkill.Add(battleLog.UsedSkill);
			}
		}
		if (this.TeamSkill.Count != 0)
		{
			// The first recast goes on DelayInput and the rest on DelayInputAfter, in log order,
			// and TeamSkill is left holding only the skills queued after the first.
			BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(this.TeamSkill[0].Master, this.TeamSkill[0], false, false, false));
			this.TeamSkill.RemoveAt(0);
			foreach (Skill skill in this.TeamSkill)
			{
				BattleSystem.DelayInputAfter(BattleSystem.instance.SkillRandomUseIenum(skill.Master, skill, false, false, false));
			}
		}
	}
}
