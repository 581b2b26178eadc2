using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Run as a coroutine when an ally is targeted by an enemy skill.
/// </summary>
public interface IP_TargetedAlly
{
    IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill);
}
