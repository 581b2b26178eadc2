/// <summary>
/// Called when the owner is about to take damage; setting resist cancels it.
/// </summary>
public interface IP_DamageTake
{
    void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false);
}
