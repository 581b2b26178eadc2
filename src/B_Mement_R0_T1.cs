/*
 * Buff that repeats its holder's basic skills. Each basic-skill use reported through SkillUse
 * queues a delayed coroutine, and that coroutine replays a clone of the skill only when the holder
 * is the skill's master.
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

public class B_Mement_R0_T1 : Buff,IP_SkillUse_User
{
	public void SkillUse(Skill SkillD, List<BattleChar> Targets)
	{
		if (SkillD.BasicSkill) 
		{
			BattleSystem.DelayInput (Delay(SkillD, Targets));
		}
	}
	public IEnumerator Delay(Skill SkillD, List<BattleChar> Targets)
	{
		if (SkillD.Master == BChar) 
		{
			if (SkillD.BasicSkill) 
			{
				// Waits 0.1 seconds of unscaled real time before the repeat.
				yield return new WaitForSecondsRealtime (0.1f);
				// The clone hits the first original target when one exists; with a null or empty
				// target list, SkillRandomUseIenum is used instead.
				if (Targets != null && Targets.Count != 0) 
				{
					yield return BattleSystem.instance.ForceAction (SkillD.CloneSkill (true, SkillD.Master), Targets [0]);
				} 
				else 
				{
					yield return BattleSystem.instance.SkillRandomUseIenum (SkillD.Master, SkillD.CloneSkill (true, SkillD.Master), false, true);
				}
			}
		}
	}
}
