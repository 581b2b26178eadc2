/*
 * When used, picks at random a non-disposable skill with percent damage of at least 1 whose User
 * matches the key of a living ally. A temporary copy goes into the team hand, marked isExcept and
 * set to 1 AP. The copy gets a Mement_4_Ex extension that lowers its damage and applies
 * B_Mement_P_S to the user on use; two stacks of that buff refund an AP.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Com.LuisPedroFonseca.ProCamera2D;
using Spine.Unity;
using I2.Loc;
using GameDataEditor;

public class S_Mement_4 : Skill_Extended
{
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		List<Skill> SS = new List<Skill> ();
		List<GDESkillData> TempL = new List<GDESkillData> ();
		foreach(GDESkillData G in PlayData.ALLSKILLLIST)
		{
			if (BattleSystem.instance.AllyTeam.AliveChars.Find ((a) => { return a.Info.KeyData == G.User; }) != null && G.Disposable == false && G.Effect_Target.DMG_Per >= 1) 
			{
				TempL.Add (G);
			}
		}
		Skill TempS = Skill.TempSkill (TempL.Random ().KeyID, BChar, BChar.MyTeam);
		BattleSystem.instance.AllyTeam.Add (TempS, true);
		TempS.isExcept = true;
		TempS._AP = 1;
		Skill_Extended TempE = Skill_Extended.DataToExtended (GDEItemKeys.SkillExtended_Mement_4_Ex);
		// The penalty is the negated Misc.PerToNum result for the copy's DMG_Per and 80.
		TempE.PlusSkillPerStat.Damage = - (int)Misc.PerToNum (TempS.MySkill.Effect_Target.DMG_Per, 80.0f);
		TempS.ExtendedAdd_Battle (TempE);
		BuffTag SelfDestruction = new BuffTag();
		SelfDestruction.BuffData = new GDEBuffData (GDEItemKeys.Buff_B_Mement_P_S);
		SelfDestruction.User = BChar;
		TempE.SelfBuff.Add (SelfDestruction);
	}
}
