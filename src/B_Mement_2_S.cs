/*
 * Buff flagged LucyAllAlly that, on every fixed update, gives each living ally that lacks it a
 * B_Mement_2_S_0 buff and links that buff back to this one as Mainbuff.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_2_S : Buff
{
	public override void Init()
	{
		base.Init ();
		LucyAllAlly = true;
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		foreach (BattleChar Ally in BattleSystem.instance.AllyTeam.AliveChars) 
		{
			if (Ally.BuffFind (GDEItemKeys.Buff_B_Mement_2_S_0) == false) 
			{
				B_Mement_2_S_0 TempBuff = Ally.BuffAdd (GDEItemKeys.Buff_B_Mement_2_S_0, BChar) as B_Mement_2_S_0;
				TempBuff.Mainbuff = this;
			}
		}
	}
}
