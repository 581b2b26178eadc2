/*
 * On use, adds to the allied hand a clone, owned by the caster, of a random damaging skill from
 * another character, leaving out rare and default-category skills; with no candidates it adds a
 * temporary S_DefultSkill_0 instead.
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

public class S_Trisha_6 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		List<Skill> list = new List<Skill>();
		foreach (Skill skill in BattleSystem.instance.AllyTeam.ALLSKILLLIST)
		{
			// Compares by character key, so skills of any ally sharing the caster's key are left
			// out as well.
			if (skill.Master.Info.KeyData != BChar.Info.KeyData && skill.IsDamage && !skill.MySkill.Rare && skill.MySkill.Category.Key != GDEItemKeys.SkillCategory_DefultSkill)
			{
				list.Add(skill);
			}
		}
		if (list.Count != 0)
		{
			BattleSystem.instance.AllyTeam.Add(list.Random<Skill>().CloneSkill(false, BChar), true);
			return;
		}
		BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_DefultSkill_0, BChar, BChar.MyTeam), true);
	}
}
