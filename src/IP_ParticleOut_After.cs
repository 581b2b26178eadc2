using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Run as a coroutine after a skill's effect has been played.
/// </summary>
public interface IP_ParticleOut_After
{
    IEnumerator ParticleOut_After(Skill SkillD, List<BattleChar> Targets);
}
