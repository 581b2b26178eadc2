/// <summary>
/// Called once when a battle is over, before the field comes back.
/// </summary>
public interface IP_BattleEnd
{
    void BattleEnd();
}
