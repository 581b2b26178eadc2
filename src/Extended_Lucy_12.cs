/*
 * Draws a card, casts it through SkillRandomUse, and keeps drawing and casting in queued
 * DrawUseAction steps while Num allows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_12 : Skill_Extended
{
	public int Num = 5;

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		this.Num = 5;
		base.SkillUseSingle(SkillD, Targets);
		this.BChar.MyTeam.Draw(new BattleTeam.DrawInput(this.drawuse));
		// Num is 4 after this line, and each DrawUseAction that finds it at 1 or more lowers it
		// and draws again, so the chain adds at most four more draws.
		this.Num--;
	}

	public void drawuse(Skill skill)
	{
		skill.isExcept = true;
		BattleTeam.SkillRandomUse(this.BChar, skill, false, false, true);
		BattleSystem.DelayInput(this.DrawUseAction());
	}

	public IEnumerator DrawUseAction()
	{
		if (this.Num >= 1)
		{
			this.Num--;
			this.BChar.MyTeam.Draw(new BattleTeam.DrawInput(this.drawuse));
		}
		yield return null;
	}
}
