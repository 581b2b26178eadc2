using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

/// <summary>
/// Skill extension that, on each fixed update, adds a B_Mement_P_S self-buff while its skill costs
/// exactly 1 AP and is not free. Otherwise it removes the single entry, so only paid 1-AP uses feed
/// the two-stack AP refund.
/// </summary>
public class S_Mement_P : Skill_Extended
{
	public override void Init()
	{
		base.Init();
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (MySkill.AP == 1 && MySkill.FreeUse == false) 
		{
			// The count check keeps repeated updates from stacking more than one entry.
			if (SelfBuff.Count == 0) 
			{
				BuffTag SelfDestruction = new BuffTag();
				SelfDestruction.BuffData = new GDEBuffData (GDEItemKeys.Buff_B_Mement_P_S);
				SelfDestruction.User = BChar;
				SelfBuff.Add (SelfDestruction);
			}
		} 
		else if (SelfBuff.Count == 1) 
		{
			SelfBuff.RemoveAt (0);
		}
	}
	public override void SkillUseSingle (Skill SkillD, List<BattleChar> Targets)
	{
		// Refreshes the self-buff list just before the base use runs, so it matches the cost at
		// that moment.
		this.FixedUpdate ();
		base.SkillUseSingle (SkillD, Targets);
	}
}
