using System.Collections.Generic;
using UnityEngine;

public class S_S3_Pope_0 : Skill_Extended
{
	//Attacks the first target and shows the boss's skill line.
	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
        // Only the first target is used, so Targets must not be empty.
        B_S3_Pope_P_2.Attack(Targets[0]);//Attacks.
		BattleSystem.instance.StartCoroutine(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, new GameDataEditor.GDESpecialKeyData(GameDataEditor.GDEItemKeys.SpecialKey_SPK_PharosLeader_Skill_0).Name));
	}

}
