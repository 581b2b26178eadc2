using System.Collections.Generic;

public class Extended_MBoss2_0_0 : Skill_Extended
{
	//The use of the skill by the enemy character MBoss2_0 increases the value of the "Ready" variable in the AI.
	//The "Tank" text is output after using the skill.

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		((BChar as BattleEnemy).Ai as AI_MBoss2_0_0).Ready += 1;
		// The cast assumes the caster's AI is AI_MBoss2_0_0. With any other AI the cast gives null
		// and the increment throws.
		BattleSystem.DelayInput(BattleText.InstBattleText_Co(((BChar as BattleEnemy).MyUIObject.custom.Head).transform.position, I2.Loc.ScriptLocalization.CharText_Enemy.Tank));
	}
}
