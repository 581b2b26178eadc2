/*
 * Skill extension that adds a flat 100 to its skill's cri stat when initialized.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_5_Cri : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		PlusSkillStat.cri = 100.0f;
	}
}
