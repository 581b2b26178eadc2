/*
 * When used, counts allies in the battle's ally list whose Recovery exceeds their current HP and
 * draws that many skills; for example, two such allies give Draw(2), and none gives no draw.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_LucyD_10 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD,List<BattleChar> Targets)
	{
		base.SkillUseSingle (SkillD, Targets);
		int Num = 0;
		foreach (BattleAlly A in BattleSystem.instance.AllyList) 
		{
			if (A.Recovery > A.HP) 
			{
				Num++;
			}
		}
		if (Num != 0) 
		{
			BattleSystem.instance.AllyTeam.Draw (Num);

		}
	}
}
