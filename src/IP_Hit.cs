/// <summary>
/// Called when the owner is hit.
/// </summary>
public interface IP_Hit
{
    void Hit(SkillParticle SP, int Dmg, bool Cri);
}
