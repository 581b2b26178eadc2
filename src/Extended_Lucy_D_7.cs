/*
 * Skill extension that, when used, deletes every other skill in the ally team's hand and then
 * draws four. Its cost tracks hand size: each fixed update resets APChange to zero and lowers it
 * by one per other skill, so five other skills in hand mean an APChange of -5.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class Extended_Lucy_D_7 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		List<Skill> Temp = new List<Skill> ();
		foreach (Skill S in BattleSystem.instance.AllyTeam.Skills) 
		{
			if (S != this.MySkill) 
			{
				Temp.Add (S);
			}
		}
		foreach (Skill S in Temp) 
		{
			S.Delete (false); 
		}
		BattleSystem.instance.AllyTeam.Draw (4);
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		this.APChange = 0;
		foreach (Skill S in BattleSystem.instance.AllyTeam.Skills) 
		{
			if (S != this.MySkill) 
			{
				APChange--;
			}
		}
	}
}
