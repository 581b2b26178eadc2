/*
 * On use, draws a skill and attaches a Trisha_8_Ex extension to it with the caster as User; the
 * drawn skill arrives through the DrawInput callback.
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

public class S_Trisha_8 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		base.SkillUseSingle(SkillD, Targets);
		BattleSystem.instance.AllyTeam.Draw(new BattleTeam.DrawInput(DrawInput));
	}

	public void DrawInput(Skill skill)
	{
		Trisha_8_Ex trisha_8_Ex = Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Trisha_8_Ex) as Trisha_8_Ex;
		trisha_8_Ex.User = BChar;
		skill.ExtendedAdd(trisha_8_Ex);
	}
}
