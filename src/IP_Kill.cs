/// <summary>
/// Called when a skill of the owner kills its target.
/// </summary>
public interface IP_Kill
{
    void KillEffect(SkillParticle SP);
}
