/*
 * Buff with no behavior beyond the base Buff initialization.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_1_T : Buff
{
	public override void Init()
	{
		base.Init ();
	}
}
