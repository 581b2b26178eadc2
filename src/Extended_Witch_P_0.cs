/*
 * Skill add-on for the card the Witch boss puts into the player's hand. While the pointer rests on
 * an ally, it shows a line for that ally: for most listed characters the line depends on whether
 * HP is at least 20 percent of max, and for Phoenix on the combined stacks of two Witch buffs. The
 * shown text is kept in MyBT so that leaving the ally, or hovering over the next one, ends it. At
 * turn end the skill's target is switched to all allies and its use is forced on the party.
 */
using UnityEngine;

public class Extended_Witch_P_0 : Skill_Extended, IP_TurnEnd
{
	//This class handles the skill the Witch boss puts into the player's hand.
	//It shows texts about each ally character when hovering over them, depending on HP percentage or buff stacks. 
	//At turn end the skill is forced onto all allies.

	private BattleText MyBT;

	//Shows texts about ally characters when hovering over them, depending on HP percentage.
	public override void Special_PointerEnter(BattleChar Char)
	{
		// Any text from an earlier hover is ended first, so only one line is on screen at a time;
		// without this the old BattleText would lose its only reference and stay up.
		Special_PointerExit();
		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Azar)
		{
			// NumToPer gives HP as a percentage of max HP, so 20 or more picks the normal line and
			// less picks the _Low one, e.g. 9 HP of 50 max reads as 18 and shows Azar_Low.
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				// The created text is stored in MyBT so Special_PointerExit can end it later.
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Azar);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Azar_Low);
			}
		}

		// The same pattern repeats for each listed character key, changing only the key and its
		// pair of localized lines; a key matched by no block leaves MyBT null and shows nothing.
		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Hein)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Hein);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Hein_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Joey)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Joey);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Joey_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Lian)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Lian);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Lian_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_MissChain)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.MissChain);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.MissChain_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Prime)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Prime);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Prime_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_ShadowPriest)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.ShadowPriest);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.ShadowPriest_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_SilverStein)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.SilverStein);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.SilverStein_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Sizz)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Sizz);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Sizz_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Trisha);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Trisha_Low);
			}
		}

		// The Queen character key uses the Huz text pair.
		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Queen)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Huz);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Huz_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Control)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Control);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Control_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Mement)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Mement);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Mement_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_TW_Red)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.TW_Red);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.TW_Red_Low);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_TW_Blue)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.TW_Blue);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.TW_Blue_Low);
			}
		}

		// Phoenix ignores HP; the line is chosen by the summed stacks of B_Witch_2_T and
		// B_Witch_P_0_T.
		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Phoenix)
		{
			int s = 0;
			// BuffFind is checked before BuffReturn so StackNum is read only from a buff that is
			// present.
			if (Char.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Witch_2_T))
			{
				s += Char.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Witch_2_T).StackNum;
			}
			if (Char.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Witch_P_0_T))
			{
				s += Char.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Witch_P_0_T).StackNum;
			}
			// Stack totals 0 to 4 map to Text_Character entries 5 to 9, e.g. 2 stacks of
			// B_Witch_2_T plus 1 of B_Witch_P_0_T gives 3 and entry 8.
			if (s == 0)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[5]);
			}
			if (s == 1)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[6]);
			}
			if (s == 2)
            {
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[7]);
			}
			if (s == 3)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[8]);
			}
			if (s == 4)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[9]);
			}
			// Any total of 5 or more shares entry 10, so larger stack counts never index past it.
			if (s >= 5)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), Char.Info.GetData.Text_Character[10]);
			}
		}

		if (Char.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Priest)
		{
			if (Misc.NumToPer(Char.GetStat.maxhp, Char.HP) >= 20)
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Priest);
			}
			else
			{
				MyBT = BattleText.CustomText(Char.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Enemy_Witch_Ally.Priest_Low);
			}
		}

	}

	public override void Special_PointerExit()
	{
		// The null check makes repeated exits harmless, and clearing MyBT keeps a later exit from
		// ending a text twice.
		if (MyBT != null)
		{
			MyBT.End();
			MyBT = null;
		}
	}


	//Sets the flag "OnePassive" to true and takes the particle from the WitchBoss_Ex_0 data.
	public override void Init()
	{
		base.Init();
		// OnePassive is set on every init of this add-on.
		OnePassive = true;
		// The particle comes from the WitchBoss_Ex_0 extended data, not from this add-on's own
		// data.
		SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_WitchBoss_Ex_0).Particle;
	}


	//Forces this skill onto all allies at turn end.
	public void TurnEnd()
	{
		// The skill's target data is replaced with all allies before the forced use, so the action
		// hits the whole party.
		MySkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_all_ally);
		// AllyList[0] is passed as the target, so at least one ally must be in the list when the
		// turn ends.
		BattleSystem.DelayInput(BattleSystem.instance.ForceAction(MySkill, BattleSystem.instance.AllyList[0], false, true, false));
		// The tutorial flag is raised right after the forced use is queued with DelayInput, before
		// that use resolves.
		TutorialSystem.TutorialFlag(6);
	}
}
