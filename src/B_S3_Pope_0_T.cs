using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class B_S3_Pope_0_T : Buff, IP_Awake
{
	public void Awake()
	{
		List<GameDataEditor.GDESkillData> SKLis = new List<GameDataEditor.GDESkillData>(); 
		foreach (var SkilD in PlayData.ALLSKILLLIST)//All skill data is walked through in this loop.
		{
			// Only this character's non-disposable skills with DMG_Per of 1 or more and a cost of
			// 1 AP or more are collected. If none match, the list is empty when Random is called.
			if(SkilD.User == BChar.Info.KeyData && !SkilD.Disposable && SkilD.Effect_Target.DMG_Per >= 1 && SkilD.UseAp >= 1)//Collect this character's non-disposable damaging skills that cost AP.
			{
				SKLis.Add(SkilD);
			}
		}//A random one of them is made into a temporary skill.
		Skill TempSkl = Skill.TempSkill(SKLis.Random().Key, BChar, BChar.MyTeam);
		// FreeUse together with the Pope extension turns this damaging skill on the party.
		TempSkl.FreeUse = true;
		TempSkl.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Pope_Ex_0));
		//Force the skill onto a random ally.
		BattleSystem.DelayInput(BattleSystem.instance.ForceAction(TempSkl, BattleSystem.instance.AllyList.Random(), false, true, false));
	}
}
