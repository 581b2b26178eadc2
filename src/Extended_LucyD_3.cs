/*
 * When targeting, opens a selection over the whole ally deck, and the card picked is force-drawn
 * into its master's team hand by Del.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_3 : Skill_Extended
{
	public override void SkillTargetSingle(List<Skill> Targets)
	{
		// The prompt is queued on EffectDelays, and Del runs as its click callback once a card is
		// chosen.
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(BattleSystem.instance.AllyTeam.Skills_Deck, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill);
	}
}
