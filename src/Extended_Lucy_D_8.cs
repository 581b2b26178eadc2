/*
 * Skill extension whose APChange drops by one on each TurnUpdate. Using it draws three skills for
 * the first target's character through CharacterDraw and then resets the discount to zero.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class Extended_Lucy_D_8 : Skill_Extended
{
	public override void TurnUpdate()
	{
		base.TurnUpdate();
		APChange--;
	}
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		for (int i = 0; i < 3; i++) 
		{
			BattleSystem.instance.AllyTeam.CharacterDraw (Targets [0]);
		}
		APChange = 0;
	}
}
