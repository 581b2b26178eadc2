/// <summary>
/// Changes the damage a skill is about to deal; returns the new damage.
/// </summary>
public interface IP_DamageChange
{
    int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri);
}
