/// <summary>
/// Called once when a battle starts, before the first player turn.
/// </summary>
public interface IP_BattleStart_Ones
{
    void BattleStart(BattleSystem Ins);
}
