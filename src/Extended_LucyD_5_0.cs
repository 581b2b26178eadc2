/*
 * Twice over, draws the first damaging card in the ally deck, or an ordinary card when the deck
 * holds none.
 */
using GameDataEditor;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class Extended_LucyD_5_0 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		for (int i = 0; i < 2; i++)
		{
			// List.Find returns the first match in deck order, or null, and null sends this round
			// to a plain Draw.
			Skill found = BattleSystem.instance.AllyTeam.Skills_Deck.Find((Skill skill) =>
			{
				bool result = true;
				return skill.IsDamage == result;
			});
			if (found == null)
			{
				BattleSystem.instance.AllyTeam.Draw();
			}
			else
			{
				BattleSystem.instance.AllyTeam.ForceDraw(found);
			}
		}
	}
}
