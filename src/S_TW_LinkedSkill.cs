/*
 * Extension that marks a skill as chained to another: it keeps its particle on and removes itself
 * once its skill is no longer directly after the main skill in the allied hand. S_TW_Link attaches
 * it and sets the main skill through Linked.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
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

public class S_TW_LinkedSkill : Skill_Extended
{
	public override void Init()
	{
		base.Init();
		SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_MissChain_Ex_P).Particle;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		SkillParticleOn();
		if (BattleSystem.instance != null)
		{
			for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
			{
				// Removed when its skill is first in the hand or the card before it is not
				// Mainskill, e.g. after the main skill is played; if its skill is not in the hand,
				// nothing is removed.
				if (BattleSystem.instance.AllyTeam.Skills[i] == MySkill && (i == 0 || BattleSystem.instance.AllyTeam.Skills[i - 1] != Mainskill))
				{
					this.SelfDestroy();
				}
			}
		}
	}

	public virtual void Linked(Skill MainSkill)
	{
		Mainskill = MainSkill;
	}

	/// <summary>
	/// Null until Linked is called; while null, the extension removes itself whenever its skill is
	/// in the hand.
	/// </summary>
	private Skill Mainskill;
}
