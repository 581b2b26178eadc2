using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

/// <summary>
/// When used, calls Draw for the ally team and marks Lucy with B_Mement_LucyDraw_T, which makes
/// B_Mement_P_S draw as well when it pays out.
/// </summary>
public class S_Mement_LucyDraw : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.AllyTeam.Draw ();
		BattleSystem.instance.AllyTeam.LucyAlly.BuffAdd (GDEItemKeys.Buff_B_Mement_LucyDraw_T, BChar);
		base.SkillUseSingle (SkillD, Targets);
	}
}
