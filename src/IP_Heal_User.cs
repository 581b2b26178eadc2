/// <summary>
/// Changes a heal the owner is about to give; returns the new amount.
/// </summary>
public interface IP_Heal_User
{
    int Heal_User(BattleChar Target, int HealNum);
}
