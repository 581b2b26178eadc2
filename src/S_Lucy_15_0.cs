/*
 * Extension placed on skills that sit after an S_Lucy_15 in hand. Each fixed update, it sets
 * NotCount when a Lucy_15 skill appears before this one. Using such a skill from hand then lowers
 * the linked skill's AutoDelete by one, or deletes that skill when AutoDelete is at 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Lucy_15_0 : Skill_Extended
{
	public S_Lucy_15 Main;
	public override void FixedUpdate()
	{
		NotCount = false; 
		base.FixedUpdate();
		// Any exception from the hand scan is swallowed, so NotCount keeps the false it was reset
		// to above.
		try
		{
			for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++) 
			{
				if (BattleSystem.instance.AllyTeam.Skills [i] == this.MySkill) 
				{
					break;
				}
				else if (BattleSystem.instance.AllyTeam.Skills [i].MySkill.KeyID == GDEItemKeys.Skill_S_Lucy_15) 
				{
					NotCount = true;
					break;
				}
			}
		}
		catch
		{
		}
	}
	public override void SkillUseHand()
	{
		if (NotCount) 
		{
			if (Main.MySkill.AutoDelete == 1) 
			{
				Main.MySkill.Delete (false);
			}
			else 
			{
				Main.MySkill.AutoDelete--;
			}
		}
		base.SkillUseHand();
	}
}
