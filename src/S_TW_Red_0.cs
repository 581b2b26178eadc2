/*
 * After its skill is used, this extension remembers the first target and shows up to two top deck
 * skills; picking one fires as many extra free copies of S_TW_Red_0 as the picked skill's
 * effective AP. Each copy has its damage lowered and goes to the saved target, or to a random
 * enemy if that target has died.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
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

public class S_TW_Red_0 : Skill_Extended
{
	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingleAfter(SkillD, Targets);
		SaveTarget = Targets[0];
		List<Skill> list = new List<Skill>();
		// Stops early when the deck holds fewer than two skills.
		for (int i = 0; i < 2; i++)
		{
			if (BattleSystem.instance.AllyTeam.Skills_Deck.Count <= i)
			{
				break;
			}
			list.Add(BattleSystem.instance.AllyTeam.Skills_Deck[i]);
		}
		BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(list, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.Next1SKillView, false, true, true));
	}

	private void Del(SkillButton Myskill)
	{
		// Effective AP is the skill's AP minus its master's Overload unless NotCount is set, e.g.
		// AP 3 with Overload 1 fires 2 copies; zero or a negative value fires none.
		int num = Myskill.Myskill.AP;
		if (!Myskill.Myskill.NotCount)
		{
			num -= Myskill.Myskill.Master.Overload;
		}
		for (int i = 0; i < num; i++)
		{
			BattleSystem.DelayInputAfter(Ienum());
		}
	}

	public IEnumerator Ienum()
	{
		Skill Tempskill = Skill.TempSkill(GDEItemKeys.Skill_S_TW_Red_0, BChar, BChar.MyTeam);
		Skill_Extended Temp = new Skill_Extended();
		// Subtracts Misc.PerToNum of the skill's DMG_Per at 50 from the copy's damage percent.
		Temp.PlusSkillPerStat.Damage = -(int)Misc.PerToNum(Tempskill.MySkill.Effect_Target.DMG_Per, 50f);
		Tempskill.ExtendedAdd(Temp);
		// Marks the copy as excepted and free to use, with PlusHit set.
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
		// A real-time wait of 0.2 seconds between copies, unaffected by Unity's time scale.
		yield return new WaitForSecondsRealtime(0.2f);
		yield break;
	}

	private BattleChar SaveTarget;
}
