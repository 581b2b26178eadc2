/*
 * Extension that refunds up to 2 AP of its skill's cost when crowd control is present: the
 * particle is on while any living ally has a CC buff, and on use the refund applies if any living
 * ally or the first target has one.
 */
using UnityEngine;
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

public class S_Trisha_11 : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
	}

	public override void Special_PointerExit()
	{
		base.Special_PointerExit();
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (BChar.MyTeam.AliveChars.Find((BattleChar a) => a.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false).Count != 0) != null)
		{
			SkillParticleOn();
			return;
		}
		SkillParticleOff();
	}

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		int num = 0;
		// Allies are checked first; the target is checked only when no ally is affected, so the
		// refund is given at most once.
		if (BChar.MyTeam.AliveChars.Find((BattleChar a) => a.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false).Count != 0) != null)
		{
			// The refund is min(AP, 2), e.g. AP 1 refunds 1 and AP 3 refunds 2.
			num = SkillD.AP;
			if (num >= 2)
			{
				num = 2;
			}
			BChar.MyTeam.AP += num;
			return;
		}
		if (Targets[0].GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false).Count != 0)
		{
			num = SkillD.AP;
			if (num >= 2)
			{
				num = 2;
			}
			BChar.MyTeam.AP += num;
		}
	}
}
