/// <summary>
/// Called for each target a skill of the owner reaches.
/// </summary>
public interface IP_SkillUse_Target
{
    void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri);
}
