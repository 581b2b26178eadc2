/*
 * Offers up to two random disposable copies of other characters' non-rare cards that cost AP,
 * taken from the deck and the used pile, then fills the hand with clones of the chosen one.
 */
using GameDataEditor;
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Lucy_6 : Skill_Extended
{
	public override void SkillTargetSingle(List<Skill> Targets)
	{
		List<Skill> list = new List<Skill>();
		foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills_Deck)
		{
			// Deck and used pile go into one pool, and Lucy's own cards and zero-cost cards are
			// left out of it.
			if (skill.MySkill.UseAp >= 1 && !skill.MySkill.Rare && !skill.Master.IsLucy)
			{
				list.Add(skill);
			}
		}
		foreach (Skill usedSkill in BattleSystem.instance.AllyTeam.Skills_UsedDeck)
		{
			if (usedSkill.MySkill.UseAp >= 1 && !usedSkill.MySkill.Rare && !usedSkill.Master.IsLucy)
			{
				list.Add(usedSkill);
			}
		}
		List<Skill> options = new List<Skill>();
		for (int i = 0; i < 2; i++)
		{
			if (list.Count != 0)
			{
				Skill original = list.Random<Skill>();
				list.Remove(original);
				// Only the clone gets the Disposable, NotCount, AutoDelete 2 and isExcept
				// settings; the card in the pile keeps its own.
				Skill copy = original.CloneSkill(false, null);
				options.Add(copy);
				copy.Disposable = true;
				copy.NotCount = true;
				copy.AutoDelete = 2;
				copy.isExcept = true;
			}
		}
		BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(options, new SkillButton.SkillClickDel(this.Del), ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
	}

	public void Del(SkillButton Mybutton)
	{
		// Team.Add is queued (DelayInput), so the hand count holds during this loop and the free
		// space is filled: with 6 cards in hand it adds 4.
		for (int i = 0; i < 10 - BattleSystem.instance.AllyTeam.Skills.Count; i++)
		{
			// Each added card is a separate CloneSkill of the chosen offer, not the offer itself.
			BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill.CloneSkill(false, null), true);
		}
	}
}
