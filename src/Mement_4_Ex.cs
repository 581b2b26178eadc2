/*
 * Extension with only base initialization; S_Mement_4 fills in its damage penalty and self-buff.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class Mement_4_Ex : Skill_Extended
{
	public override void Init()
	{
		base.Init ();
	}
}
