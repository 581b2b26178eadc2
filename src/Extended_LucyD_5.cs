/*
 * Runs two draw choices in a row, each offering up to two distinct random cards from the ally deck
 * and drawing the chosen one. SkillUseSingle builds and queues the first prompt. Its Del draws
 * that pick and queues Delay, which builds the second prompt from the deck as it stands at that
 * time. Del2 draws the second pick.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_5 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> options = new List<Skill>();
		List<Skill> deck = new List<Skill>();
		deck.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
		// Each pick is removed from the working copy, so the two options differ; with one card in
		// the deck only one is offered, and with none the list is empty.
		for (int i = 0; i < 2; i++)
		{
			if (deck.Count != 0)
			{
				Skill skill = deck.Random<Skill>();
				deck.Remove(skill);
				options.Add(skill);
			}
		}
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(options, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.Draw(Mybutton.Myskill, null);
		// The second offer is built inside Delay, so it is drawn up after the first pick, not at
		// cast time.
		BattleSystem.DelayInput(this.Delay());
	}

	public IEnumerator Delay()
	{
		List<Skill> DrawResoult = new List<Skill>();
		List<Skill> Temp = new List<Skill>();
		Temp.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
		for (int i = 0; i < 2; i++)
		{
			if (Temp.Count != 0)
			{
				Skill skill = Temp.Random<Skill>();
				Temp.Remove(skill);
				DrawResoult.Add(skill);
			}
		}
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(DrawResoult, new SkillButton.SkillClickDel(this.Del2), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
		yield return null;
	}

	public void Del2(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.Draw(Mybutton.Myskill, null);
	}
}
