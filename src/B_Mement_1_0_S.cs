/*
 * Buff that sets the IgnoreTaunt flag in its PlusStat when initialized.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_1_0_S : Buff
{
	public override void Init()
	{
		base.Init();
		PlusStat.IgnoreTaunt = true;
	}
}
