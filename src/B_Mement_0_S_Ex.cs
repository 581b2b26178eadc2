/*
 * Skill extension that makes its skill apply the B_Mement_0_T buff to its targets, with the owning
 * character recorded as user.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_0_S_Ex : Skill_Extended
{
	public override void Init()
	{
		base.Init();

		BuffTag Temp = new BuffTag();
		Temp.BuffData = new GDEBuffData (GDEItemKeys.Buff_B_Mement_0_T);
		Temp.User = BChar;
		this.TargetBuff.Add (Temp);
	}
}
