/*
 * Lets the player pick two cards from the whole ally deck one after the other and draws each.
 * SkillUseSingle queues the first prompt. Del draws that choice and queues Delay, which opens the
 * second prompt over the deck as it is then. Del2 draws the second choice.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_9 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(BattleSystem.instance.AllyTeam.Skills_Deck, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.Draw(Mybutton.Myskill, null);
		// Because Delay is queued from inside Del, the second prompt is only created after a first
		// card has been chosen and drawn.
		BattleSystem.DelayInput(this.Delay());
	}

	public IEnumerator Delay()
	{
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(BattleSystem.instance.AllyTeam.Skills_Deck, new SkillButton.SkillClickDel(this.Del2), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
		yield return null;
	}

	public void Del2(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.Draw(Mybutton.Myskill, null);
	}
}
