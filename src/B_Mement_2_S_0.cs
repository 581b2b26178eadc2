/*
 * Per-ally companion of B_Mement_2_S that lowers fixed mana use by one. It removes itself once its
 * user (Usestate_L) no longer holds B_Mement_2_S, and each basic skill reported through SkillUse
 * removes one stack of the linked main buff.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class B_Mement_2_S_0 : Buff,IP_SkillUse_User
{
	public Buff Mainbuff;
	public override void Init()
	{
		base.Init();
		PlusStat.PlusFixedMPUse = -1;
	}
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (Usestate_L.BuffFind (GDEItemKeys.Buff_B_Mement_2_S) == false) 
		{
			SelfDestroy ();
		}
	}
	public void SkillUse(Skill SkillD, List<BattleChar> Targets)
	{
		if (SkillD.BasicSkill) 
		{
			Mainbuff.SelfStackDestroy ();
		}
	}
}
