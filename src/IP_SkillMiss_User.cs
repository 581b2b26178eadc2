/// <summary>
/// Called when a skill of the owner misses.
/// </summary>
public interface IP_SkillMiss_User
{
    void MissEffect(BattleChar hit, SkillParticle SP);
}
