/*
 * Buff that, on a Draw callback with NotDraw set, tags a skill costing at least one AP with a
 * Mement_Ex_0 extension. Skills that already have the extension, or whose master is the Mement
 * character, are left alone. Tagged skills then fail P_Mement's refill check when used.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class P_Mement_0 : Buff,IP_Draw
{
	public IEnumerator Draw(Skill Drawskill, bool NotDraw)
	{
		if (NotDraw && Drawskill.AP >= 1 && Drawskill.ExtendedFind ("Mement_Ex_0", false) == null && Drawskill.Master.Info.KeyData != GDEItemKeys.Character_Mement) 
		{
			Drawskill.ExtendedAdd (Skill_Extended.DataToExtended (GDEItemKeys.SkillExtended_Mement_Ex_0));
		}
		yield return null;
	}
}
