/*
 * On use, builds a selection holding one random rare skill for each living ally other than the
 * caster, and adds the picked one to its master's team hand. A rare skill qualifies only if a
 * living ally other than the caster is its user, it is not in the LucySkill or DefultSkill
 * category, and it is not flagged NoDrop or Lock.
 */
using UnityEngine;
using System;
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

public class S_Trisha_9 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		List<GDESkillData> list = new List<GDESkillData>();
		using (List<GDESkillData>.Enumerator enumerator = PlayData.ALLRARESKILLLIST.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				GDESkillData i = enumerator.Current;
				// The lambda excludes the caster, so rare skills whose user is the caster never
				// qualify.
				if (BChar.MyTeam.AliveChars.Find((BattleChar a) => a != BChar && a.Info.KeyData == i.User) != null && i.Category.Key != GDEItemKeys.SkillCategory_LucySkill && i.Category.Key != GDEItemKeys.SkillCategory_DefultSkill && !i.NoDrop && !i.Lock)
				{
					list.Add(i);
				}
			}
		}
		List<Skill> list2 = new List<Skill>();
		using (List<BattleChar>.Enumerator enumerator2 = BChar.MyTeam.AliveChars.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				BattleChar j = enumerator2.Current;
				List<GDESkillData> list3 = new List<GDESkillData>();
				using (List<GDESkillData>.Enumerator enumerator3 = list.GetEnumerator())
				{
					while (enumerator3.MoveNext())
					{
						GDESkillData k = enumerator3.Current;
						if (k.User == j.Info.KeyData)
						{
							list3.Add(k);
						}
					}
				}
				// Each ally with at least one candidate contributes exactly one random skill;
				// allies with none, including the caster, contribute nothing.
				if (list3.Count != 0)
				{
					Skill item = Skill.TempSkill(list3.Random<GDESkillData>().KeyID, BChar, BChar.MyTeam);
					list2.Add(item);
				}
			}
		}
		// Enqueued directly on EffectDelays rather than through DelayInput.
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(list2, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.Add(Mybutton.Myskill, true);
	}
}
