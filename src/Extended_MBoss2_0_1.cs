using System.Collections.Generic;

public class Extended_MBoss2_0_1 : Skill_Extended
{
	//This class defines an extended skill that resets the "Ready" value of the caster's AI.

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		((BChar as BattleEnemy).Ai as AI_MBoss2_0_0).Ready = 0;

	}
}
