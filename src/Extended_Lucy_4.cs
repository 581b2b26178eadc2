/*
 * Offers up to three different random cards from the ally deck. The chosen card is force-drawn
 * with a one-AP cost cut, and the other options are removed from the deck. Buttons carries the
 * offered cards from SkillTargetSingle to Del.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_4 : Skill_Extended
{
	public List<Skill> Buttons;

	public override void SkillTargetSingle(List<Skill> Targets)
	{
		List<Skill> list = new List<Skill>();
		foreach (Skill item in BattleSystem.instance.AllyTeam.Skills_Deck)
		{
			list.Add(item);
		}
		this.Buttons = new List<Skill>();
		// The loop stops when the copy runs out, so a deck of two cards gives two options and an
		// empty deck gives none.
		for (int i = 0; i < 3 && list.Count > 0; i++)
		{
			Skill skill = list.Random<Skill>();
			list.Remove(skill);
			this.Buttons.Add(skill);
		}
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(this.Buttons, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.DrawSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill);
		Mybutton.Myskill.ExtendedAdd(new Extended_Lucy_3_1());
		foreach (Skill skill in this.Buttons)
		{
			if (skill != Mybutton.Myskill)
			{
				// Cards that were offered but not chosen are taken out of Skills_Deck rather than
				// left in it.
				BattleSystem.instance.AllyTeam.Skills_Deck.Remove(skill);
			}
		}
	}
}
