/*
 * Buff that pays out once it is initialized at two stacks during a battle. It grants the ally team
 * one AP, calls Draw if Lucy holds B_Mement_LucyDraw_T, and then removes itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_P_S : Buff
{
	public override void Init()
	{
		base.Init();
		if (BattleSystem.instance != null && StackNum == 2) 
		{
			BattleSystem.instance.AllyTeam.AP++;
			if (BattleSystem.instance.AllyTeam.LucyAlly.BuffFind (GDEItemKeys.Buff_B_Mement_LucyDraw_T, false)) 
			{
				BattleSystem.instance.AllyTeam.Draw ();
			}
			this.SelfDestroy ();
		}
	}
}
