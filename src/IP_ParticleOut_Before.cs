using System.Collections.Generic;

/// <summary>
/// Called before a skill's effect is played.
/// </summary>
public interface IP_ParticleOut_Before
{
    void ParticleOut_Before(Skill SkillD, List<BattleChar> Targets);
}
