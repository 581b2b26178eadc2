using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class B_S3_Boss_Pope_P_0 : Buff, IP_PlayerTurn, IP_TurnEnd, IP_BattleStart_Ones
{
	// Outputs various battle texts at battle start depending on if "Character_Trisha" is present.
	// At turn end, one marked damage skill from the player's hand is forced onto a random ally.
	//  Initially disabled; enabled at the start of each player turn.
	public bool Flag;//False by default.

	/// <summary>
	/// Without Trisha, two lines are queued. With her present, four lines are queued, and the third
	/// is spoken by Trisha.
	/// </summary>
	public void BattleStart(BattleSystem Ins)
	{
		//If the "Character_Trisha" character is not present,
		if (BattleSystem.instance.AllyList.Find(a=> a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha) == null)
		{
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_0).Name));
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_1).Name));
		}
		else//if character "Character_Trisha", 
		{
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_Trisha_0).Name));
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_Trisha_1).Name));
			BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha), new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_Trisha_2).Name));
			BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_Trisha_3).Name));
		}
	}
	//While Flag is set, adds "Skill_Extended_B_S3_Boss_Pope_P_0" to all damaging, non-healing skills in the player's hand; removes it when the Flag is false.
	public override void FixedUpdate()
	{
		base.FixedUpdate();
		// While Flag is set, every damaging, non-healing card in hand gets the Pope extension
		// once. The find check stops it from being added twice per card.
		if (Flag)
		{
			foreach (var Sk in BattleSystem.instance.AllyTeam.Skills)
			{
				if(!Sk.IsHeal && Sk.IsDamage && Sk.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0") == null)
				{
					Sk.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Pope_Ex_0));
					(Sk.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0") as Skill_Extended_B_S3_Boss_Pope_P_0).MainBuff = this;
				}
			}
		}
		else
		{
			// When Flag is cleared, the extension is removed from every card. Its SelfDestroy
			// restores the card's original targeting.
			foreach (var Sk in BattleSystem.instance.AllyTeam.Skills)
			{
				if (Sk.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0") != null)
				{
					Sk.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0").SelfDestroy();
				}
			}
		}
	}

	public void Turn()
	{
		// Flag is set again every player turn. A forced use clears it through the extension.
		Flag = true;
	}

	public void TurnEnd()
	{
		// If no marked card is in hand, Sklis is empty, but Random is still called on it.
		if (Flag)
		{
			List<Skill> Sklis = new List<Skill>();
			foreach (var SK in BattleSystem.instance.AllyTeam.Skills)
			{
				if(SK.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0") != null)
				{
					Sklis.Add(SK);
				}
			}
			// Unlike the Witch force, this passes true as the third argument.
			BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Sklis.Random(), BattleSystem.instance.AllyList.Random(), true, true, false));
		}
	}
}
