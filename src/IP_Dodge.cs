/// <summary>
/// Called when the owner dodges an attack.
/// </summary>
public interface IP_Dodge
{
    void Dodge(BattleChar Char, SkillParticle SP);
}
