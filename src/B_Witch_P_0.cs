using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class B_Witch_P_0 : Buff, IP_PlayerTurn, IP_Hit
{
	//Passive of the Witch boss: each player turn it puts a skill into the player's hand and taunts the party.
	public bool SizzFlag; //A flag used to prevent repeated text output of the "EveSp" dialogue.

	public List<string> CurseStrings = new List<string>(); //Pool of taunt lines


	//Fills the pool of taunt lines.
	//Each turn a skill is added to the player's hand; every third turn a different skill is added.
	//From turn 4 on there is a 50% chance for a taunt line, picked from the pool and then removed from it.
	public override void Init()
	{
		base.Init();

		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_0);
		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_1);
		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_2);
		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_3);
		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_4);
		CurseStrings.Add(I2.Loc.ScriptLocalization.CharText_Enemy_Witch.Talk_5);
	}


	/// <summary>
	/// Runs at the start of each player turn. The work goes through DelayInput so the text and the
	/// card add are queued with other battle effects instead of running at once.
	/// </summary>
	public void Turn()
	{
		BattleSystem.DelayInput(TextOut());
	}

	public IEnumerator TextOut()
	{
		if(BattleSystem.instance.TurnNum == 1)
		{
			yield return BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, I2.Loc.ScriptLocalization.CharText_Enemy_Witch.First_0);
			yield return new WaitForSecondsRealtime(1f);
		}

		// Turns 3, 6, 9 and so on add S_Witch_2. Every other turn adds S_Witch_P_0, so exactly one
		// card is added per turn.
		if(BattleSystem.instance.TurnNum % 3 == 0) 
		{
			yield return BattleSystem.instance.AllyTeam._Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Witch_2, BattleSystem.instance.AllyTeam.LucyAlly, BattleSystem.instance.AllyTeam), false);
		}
		else
		{
			yield return BattleSystem.instance.AllyTeam._Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Witch_P_0, BattleSystem.instance.AllyTeam.LucyAlly, BattleSystem.instance.AllyTeam), false);
		}

		if(BattleSystem.instance.TurnNum == 1)
		{
			yield return BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, I2.Loc.ScriptLocalization.CharText_Enemy_Witch.First_1);
		}

		// The count check keeps Random from running on an empty pool. There are six lines and each
		// is removed after use, so at most six taunts are shown per battle.
		if (BattleSystem.instance.TurnNum >= 4 && Misc.RandomPer(100, 50) && CurseStrings.Count != 0)
		{
			string Temp = CurseStrings.Random();
			yield return BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, Temp);
			// The line is removed by value after it is shown. If two pool entries have the same
			// localized text, only the first match is removed.
			CurseStrings.Remove(Temp);
		}
		yield return null;
	}

	//Output "EveSp" once if the current hit skill is "S_Sizz_P".
	public void Hit(SkillParticle SP, int Dmg, bool Cri)
	{
		// SizzFlag is never reset, so this line is shown at most once for the life of the buff.
		if(SP.SkillKey == GameDataEditor.GDEItemKeys.Skill_S_Sizz_P && !SizzFlag)
		{
			SizzFlag = true;
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, I2.Loc.ScriptLocalization.CharText_Enemy_Witch.EveSp, false));
		}
	}
}
