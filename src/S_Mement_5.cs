/*
 * While this skill is counting down, gives every living ally a B_Mement_5 buff just once, guarded
 * by flag. Using it from hand gives the user a B_Mement_P_S stack.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_5 : Skill_Extended
{
	public bool flag;
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (!this.flag && this.MySkill.IsNowCounting) 
		{
			foreach (BattleChar Ally in BattleSystem.instance.AllyTeam.AliveChars) 
			{
				Ally.BuffAdd (GDEItemKeys.Buff_B_Mement_5, BChar);
				// flag is only set inside the loop, so with no living ally the handout is tried
				// again on the next update.
				this.flag = true;

			}
		}
	}
	public override void SkillUseHand()
	{
		base.SkillUseHand();
		BChar.BuffAdd (GDEItemKeys.Buff_B_Mement_P_S, BChar);
	}
}
