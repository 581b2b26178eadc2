/// <summary>
/// Called when the enemy team picks its actions for a new turn.
/// </summary>
public interface IP_EnemyNewTurn
{
    void EnemyNewTurn();
}
