/*
 * After use, this extension remembers the first target, adds up the effective AP of up to three
 * top deck skills and shows them for selection; choosing any one fires that many free copies of
 * S_TW_Red_R1 while a looping sound plays. The total comes from all the shown skills, not only the
 * chosen one, and the sound is stopped by a coroutine queued after the copies.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using GameDataEditor;
using GameDataEditor.Auxiliary;
using DarkTonic.MasterAudio;
using I2.Loc;
using TMPro;
using TileTypes;
using Coffee.UIEffects;
using SRF;
using Doozy.Engine.UI;
using Doozy.Engine;
using DG.Tweening;
using Spine.Unity;
using Cinemachine;
using BBOnlineSDK;
using MagicaCloth;
using Spine;

public class S_TW_Red_R1 : Skill_Extended
{
	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingleAfter(SkillD, Targets);
		SaveTarget = Targets[0];
		// Reset on each use so an earlier total does not carry over.
		AllAP = 0;
		// This checks the hand, not the deck: with an empty hand nothing is shown even if the deck
		// has skills.
		if (BattleSystem.instance.AllyTeam.Skills.Count != 0)
		{
			List<Skill> list = new List<Skill>();
			int num = 0;
			for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills_Deck.Count; i++)
			{
				if (num >= 3)
				{
					break;
				}
				list.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
				// list[i] is the deck skill just added, since list grows in step with i until
				// three are taken.
				int num2 = list[i].AP;
				if (!list[i].NotCount)
				{
					num2 -= list[i].Master.Overload;
				}
				// A negative effective AP counts as 0, e.g. deck AP 1,3,2 with Overload 1 each
				// gives 0+2+1 = 3 copies.
				if (num2 <= 0)
				{
					num2 = 0;
				}
				AllAP += num2;
				num++;
			}
			if (list.Count != 0)
			{
				BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.Next3Skillview, false, true, true));
			}
		}
	}

	private void Del(SkillButton Myskill)
	{
		// The sound starts when the choice is made; SoundStop is queued after all copies, so it
		// runs after the last one.
		DarkTonic.MasterAudio.MasterAudio.PlaySound("LaserLoop_FireBlazing01BetterLoop", 1f, null, 0f, null, null, false, false);
		for (int i = 0; i < AllAP; i++)
		{
			BattleSystem.DelayInput(Ienum());
		}
		BattleSystem.DelayInput(SoundStop());
	}

	public IEnumerator SoundStop()
	{
		DarkTonic.MasterAudio.MasterAudio.StopAllOfSound("LaserLoop_FireBlazing01BetterLoop");
		yield return null;
		yield break;
	}

	public IEnumerator Ienum()
	{
		Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_TW_Red_R1, BChar, BChar.MyTeam);
		Skill_Extended Temp = new Skill_Extended();
		Temp.PlusSkillPerStat.Damage = -(int)Misc.PerToNum(Tempskill.MySkill.Effect_Target.DMG_Per, 50f);
		Tempskill.ExtendedAdd(Temp);
		Tempskill.isExcept = true;
		Tempskill.FreeUse = true;
		Tempskill.PlusHit = true;
		if (SaveTarget.IsDead)
		{
			BChar.ParticleOut(Tempskill, BChar.BattleInfo.EnemyList.Random<BattleEnemy>());
		}
		else
		{
			BChar.ParticleOut(Tempskill, SaveTarget);
		}
		// Unlike S_TW_Red_0, copies are spaced by a single frame instead of a real-time delay.
		yield return null;
		yield break;
	}

	private int AllAP;

	private BattleChar SaveTarget;
}
