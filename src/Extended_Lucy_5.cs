/*
 * When targeting, draws three cards and sets the AP of each drawn card to zero through the
 * Drawinput callback.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_5 : Skill_Extended
{
	public override void SkillTargetSingle(List<Skill> Targets)
	{
		for (int i = 0; i < 3; i++)
		{
			BattleSystem.instance.AllyTeam.Draw(new BattleTeam.DrawInput(this.Drawinput));
		}
	}

	public void Drawinput(Skill skill)
	{
		skill.AP = 0;
	}
}
