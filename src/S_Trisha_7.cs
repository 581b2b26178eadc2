/*
 * Extension whose base damage equals the total DOT damage on the target, shown on hover and set on
 * use; each hit also makes every DOT-dealing buff on the target tick once more through TurnUpdate.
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

public class S_Trisha_7 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		// Starts at 0 so the skill has no extra base damage until a target is known.
		SkillBasePlus.Target_BaseDMG = 0;
	}

	public override void Special_PointerEnter(BattleChar Char)
	{
		base.Special_PointerEnter(Char);
		SkillBasePlusPreview.Target_BaseDMG = 0;
		int num = 0;
		using (List<Buff>.Enumerator enumerator = Char.Buffs.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Buff buff = enumerator.Current;
				// Sums DotDMGView over every buff on the hovered character, e.g. DOT buffs showing
				// 4 and 6 give base damage 10.
				num += buff.DotDMGView();
			}
		}
		SkillBasePlusPreview.Target_BaseDMG = num;
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		int num = 0;
		using (List<Buff>.Enumerator enumerator = Targets[0].Buffs.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Buff buff = enumerator.Current;
				num += buff.DotDMGView();
			}
		}
		// Recomputed from the first target at use time, so the value can differ from the hover
		// preview if buffs changed in between.
		SkillBasePlus.Target_BaseDMG = num;
	}

	public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
	{
		base.AttackEffectSingle(hit, SP, DMG, Heal);
		using (List<Buff>.Enumerator enumerator = hit.Buffs.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Buff buff = enumerator.Current;
				// Only buffs showing at least 1 DOT damage get the extra TurnUpdate; this runs for
				// each character hit.
				if (buff.DotDMGView() >= 1)
				{
					buff.TurnUpdate();
				}
			}
		}
	}
}
