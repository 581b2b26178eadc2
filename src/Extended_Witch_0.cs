using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Extended_Witch_0 : Skill_Extended
{
	//Skill of the Witch boss that summons reinforcements.
	//On hard difficulty the summoned group is picked at random from three; otherwise the first group is always summoned.


	public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
	{
		// Only difficulty 2 rolls among the three queues. Other values always use S1.
		if (SaveManager.Difficalty == 2)//하드에서는
		{
			// Random.Range with int arguments excludes the upper bound, so the result is 0, 1 or 2
			// and always matches a case.
			switch (UnityEngine.Random.Range(0, 3))//각각 0,1,2의 3가지 상황 중 랜덤으로 호출
			{
				case 0:
					BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_Witch_S1));
					break;
				case 1:
					BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_Witch_S2));
					break;
				case 2:
					BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_Witch_S3));
					break;
			}
		}
		else //하드가 아닐 때
		{
			BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GameDataEditor.GDEItemKeys.EnemyQueue_Queue_Witch_S1));//EnemyQueue_Queue_Witch_S1 소환
		}

	}

	//Provide Buff_B_Witch_0_S_T to all enemy characters except the caster.
	public IEnumerator BuffInput()
	{

		// The caster is skipped, so only the other enemies get the debuff.
		foreach (var Temp in BattleSystem.instance.EnemyList)
		{
			if (Temp != BChar)
			{
				Temp.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Witch_0_S_T, BChar);
			}
		}

		yield return null;
	}


}
