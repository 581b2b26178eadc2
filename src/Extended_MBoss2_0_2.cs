using System.Collections.Generic;

public class Extended_MBoss2_0_2 : Skill_Extended
{
	//This class defines an extended skill that, when used, increases the Ready value and summons enemies if there are not enough present.

	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		((BChar as BattleEnemy).Ai as AI_MBoss2_0_0).Ready += 1;
		// Reinforcements come only when the caster is the sole enemy left. Ready still rises
		// either way.
		if (BattleSystem.instance.EnemyList.Count <= 1)
		{
			BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_MBoss2_0_Summons));
		}
	}
}
