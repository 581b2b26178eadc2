/*
 * Skill extension that, on use, removes one random damage-over-time buff from the first target
 * and, when the owner has no other skill in hand but does have one in the deck, force-draws that
 * skill. FixedUpdate checks the same condition every tick to turn the skill's particle on or off
 * as a cue.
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

public class Extended_Trisha_4 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		// Borrows the particle defined on the SkillExtended_Public_1_Ex data entry.
		SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
	}

	public override string DescExtended(string desc)
	{
		return base.DescExtended(desc).Replace("&name", BChar.Info.Name);
	}

	public override void FixedUpdate()
	{
		// Condition: no skill in hand other than this one belongs to BChar, and at least one deck
		// skill does.
		if (BChar.MyTeam.Skills.Find((Skill a) => a.Master == BChar && a != MySkill) == null && BChar.MyTeam.Skills_Deck.Find((Skill a) => a.Master == BChar) != null)
		{
			SkillParticleOn();
			return;
		}
		SkillParticleOff();
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Buff> buffs = Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.DOT, true, false);
		if (buffs.Count >= 1)
		{
			// Only one DOT buff is destroyed even if several are present; with none, this step is
			// skipped.
			buffs.Random<Buff>().SelfDestroy();
		}
		if (BChar.MyTeam.Skills.Find((Skill a) => a.Master == BChar && a != MySkill) == null && BChar.MyTeam.Skills_Deck.Find((Skill a) => a.Master == BChar) != null)
		{
			// Draws the first deck skill owned by BChar, the same skill the condition found.
			BChar.MyTeam.ForceDraw(BChar.MyTeam.Skills_Deck.Find((Skill a) => a.Master == BChar));
		}
	}
}
