/*
 * After its skill is used, this extension finds the highest-AP other skill in the allied hand and
 * replays it: a single highest skill is used at once, while ties open a selection window. The
 * chosen skill is put back on top of the deck, or wasted if excepted or disposable, and a clone of
 * it is cast through SkillRandomUseIenum. Each step is queued through BattleSystem.DelayInput
 * rather than run inline.
 */
using UnityEngine;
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

public class S_TW_Blue_1 : Skill_Extended
{
	public override IEnumerator SkillUseSingle_IEnum(Skill SkillD, List<BattleChar> Targets)
	{
		return base.SkillUseSingle_IEnum(SkillD, Targets);
	}

	public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.DelayInput(this.Delay(SkillD, Targets));
	}

	public void Del(SkillButton btn)
	{
		// Refreshes the action window's skill data for the ally team before the chosen skill is
		// replayed.
		BattleSystem.instance.ActWindow.Window.GetSkillData(BattleSystem.instance.AllyTeam);
		BattleSystem.DelayInput(this.Input(btn.Myskill));
	}

	public IEnumerator Delay(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> allSkills = new List<Skill>();
		allSkills.AddRange(BattleSystem.instance.AllyTeam.Skills);
		// The skill carrying this extension is removed from the copy, so it can never pick itself.
		allSkills.Remove(MySkill);
		if (allSkills.Count != 0)
		{
			List<Skill> MaxList = new List<Skill>();
			float maxAP = -1f;
			bool IsMax = false;
			Skill fastSkill = null;
			for (int j = 0; j < allSkills.Count; j++)
			{
				if (maxAP < (float)allSkills[j].AP)
				{
					maxAP = (float)allSkills[j].AP;
					fastSkill = allSkills[j];
				}
			}
			for (int i = 0; i < allSkills.Count; i++)
			{
				// Second pass collects every other skill with the same AP; with 2,3,3 the second 3
				// is added and IsMax becomes true.
				if (maxAP == (float)allSkills[i].AP && fastSkill != allSkills[i])
				{
					MaxList.Add(allSkills[i]);
					IsMax = true;
				}
			}
			if (IsMax)
			{
				// The first maximum is appended last, so all tied skills are offered in the
				// window.
				MaxList.Add(fastSkill);
				List<Skill> list = new List<Skill>();
				for (int k = 0; k < MaxList.Count; k++)
				{
					list.Add(MaxList[k].CloneSkill(true, MaxList[k].Master));
				}
				BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(MaxList, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.UseSkillSelect, false, true, true));
			}
			else
			{
				BattleSystem.DelayInput(this.Input(fastSkill));
			}
		}
		yield return null;
		yield break;
	}

	public IEnumerator Input(Skill Useskill)
	{
		// The clone is what gets cast; the original is taken out of the hand before casting.
		Skill Temp = Useskill.CloneSkill(true, Useskill.Master);
		// Excepted or disposable skills are wasted; all others go back on top of the deck at index
		// 0.
		if (Useskill.isExcept || Useskill.Disposable)
		{
			Useskill.MyButton.Waste();
		}
		else
		{
			BattleSystem.instance.AllyTeam.Skills.Remove(Useskill);
			BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0, Useskill);
		}
		// ActAfter finishes before the clone is cast with the original skill's master as caster.
		yield return BattleSystem.instance.ActAfter();
		yield return BattleSystem.instance.SkillRandomUseIenum(Useskill.Master, Temp, false, false, false);
		yield return null;
		yield break;
	}
}
