/*
 * On the player-turn callback, replaces itself with a B_Mement_R0_T1 buff recorded under the same
 * user.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_R0_T : Buff,IP_PlayerTurn
{
	public void Turn()
	{
		BChar.BuffAdd (GDEItemKeys.Buff_B_Mement_R0_T1, Usestate_L);
		this.SelfDestroy ();
	}
}
