/*
 * On a battle ally, re-adds a B_Mement_0_S_Ex extension to the ally's basic skill whenever a fixed
 * update finds none attached under that name.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_0_S : Buff
{

	public override void FixedUpdate ()
	{
		base.FixedUpdate ();
		if (BChar as BattleAlly && (BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedFind ("B_Mement_0_S_Ex", false) == null) 
		{
			(BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedAdd (new B_Mement_0_S_Ex());
		}
	}
}
