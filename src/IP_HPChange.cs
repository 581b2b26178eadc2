/// <summary>
/// Called when the owner's HP changes.
/// </summary>
public interface IP_HPChange
{
    void HPChange(BattleChar Char, bool Healed);
}
