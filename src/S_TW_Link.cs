/*
 * Extension that, while its skill is first in the allied hand, attaches its LinkEX extension to
 * the second hand skill and tells that extension which skill it is linked to. LinkInit must be
 * called first, because FixedUpdate reads LinkEX.Name.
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

public class S_TW_Link : Skill_Extended
{
	public virtual void LinkInit(Skill_Extended link)
	{
		LinkEX = link;
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// The ExtendedFind check by name keeps the same link from being attached again on every
		// tick.
		if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Skills.Count >= 2 && BattleSystem.instance.AllyTeam.Skills[0] == MySkill && BattleSystem.instance.AllyTeam.Skills[1].ExtendedFind(LinkEX.Name, false) == null)
		{
			// The cast assumes LinkEX is an S_TW_LinkedSkill, which then records MySkill as its
			// main skill.
			BattleSystem.instance.AllyTeam.Skills[1].ExtendedAdd(LinkEX);
			(LinkEX as S_TW_LinkedSkill).Linked(MySkill);
		}
	}

	public Skill_Extended LinkEX;
}
