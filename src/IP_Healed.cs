/// <summary>
/// Called after the owner was healed.
/// </summary>
public interface IP_Healed
{
    void Healed(BattleChar Healer, BattleChar HealedChar, int HealNum, bool Cri, int OverHeal);
}
