using System.Collections.Generic;

/// <summary>
/// Picks the targets of an enemy skill in place of the AI.
/// </summary>
public interface IP_TargetAI
{
    List<BattleChar> TargetAI(BattleEnemy MyBchar);
}
