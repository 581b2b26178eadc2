/*
 * On each hit, shows the top deck skill in a selection window; choosing it gives that skill's
 * master the B_TW_Blue_2_T buff from this character, or, if the master IsLucy, returns the AP
 * spent on this skill to the team.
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

public class S_TW_Blue_2 : Skill_Extended
{
	public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
	{
		// With an empty deck no window is shown. This runs once per hit character, so a skill
		// hitting several targets queues one window per target.
		if (BattleSystem.instance.AllyTeam.Skills_Deck.Count != 0)
		{
			BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(new List<Skill>
			{
				BattleSystem.instance.AllyTeam.Skills_Deck[0]
			}, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.Next1SKillView, false, true, true));
		}
	}

	private void Del(SkillButton Mybutton)
	{
		if (!Mybutton.Myskill.Master.IsLucy)
		{
			Mybutton.Myskill.Master.BuffAdd(GDEItemKeys.Buff_B_TW_Blue_2_T, BChar, false, 0, false, -1, false);
			return;
		}
		BattleSystem.instance.AllyTeam.AP += MySkill.UsedApNum;
	}
}
