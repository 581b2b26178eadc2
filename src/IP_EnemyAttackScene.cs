using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Run as a coroutine when an enemy uses a skill.
/// </summary>
public interface IP_EnemyAttackScene
{
    IEnumerator EnemyAttackScene(Skill UseSkill, List<BattleChar> Targets);
}
