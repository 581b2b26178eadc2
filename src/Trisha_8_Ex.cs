/*
 * Extension carried by hand skills: when its skill is used from the hand, its User fires a free
 * S_Trisha_8_0 at a random living enemy, draws a skill that receives a new Trisha_8_Ex, and this
 * one is removed. It also disappears at turn update, when its User is missing or dead, or when
 * another hand skill already holds one, so the effect passes along one card at a time.
 */
using UnityEngine;
using System;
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

public class Trisha_8_Ex : Skill_Extended
{
	public override string ExtendedDes()
	{
		// &a is 40 percent of User's attack, truncated, the same figure B_Trisha_8_S shows.
		return base.ExtendedDes().Replace("&a", ((int)(User.GetStat.atk * 0.4f)).ToString());
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (User == null || User.IsDead)
		{
			this.SelfDestroy();
		}
	}

	public override void TurnUpdate()
	{
		base.TurnUpdate();
		this.SelfDestroy();
	}

	public override void HandInit()
	{
		base.HandInit();
		// An extension arriving in a hand where another skill already holds one removes itself.
		if (BChar.MyTeam.Skills.Find((Skill a) => a != MySkill && a.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Trisha_8_Ex) != null) != null)
		{
			this.SelfDestroy();
		}
	}

	public override void SkillUseHand()
	{
		// With no living enemies nothing fires and the extension stays.
		if (User != null && BattleSystem.instance.EnemyTeam.AliveChars.Count != 0)
		{
			Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Trisha_8_0, User, User.MyTeam);
			skill.FreeUse = true;
			User.ParticleOut(skill, BattleSystem.instance.EnemyTeam.AliveChars.Random<BattleChar>());
			BattleSystem.instance.AllyTeam.Draw(new BattleTeam.DrawInput(DrawInput));
			this.SelfDestroy();
		}
	}

	public void DrawInput(Skill skill)
	{
		Trisha_8_Ex trisha_8_Ex = Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Trisha_8_Ex) as Trisha_8_Ex;
		// The new extension keeps the same User, so the chain continues under the original
		// character.
		trisha_8_Ex.User = User;
		skill.ExtendedAdd(trisha_8_Ex);
	}

	public BattleChar User;
}
