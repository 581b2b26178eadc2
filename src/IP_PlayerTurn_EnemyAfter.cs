/// <summary>
/// Called at the start of a player turn, after the enemies picked their actions.
/// </summary>
public interface IP_PlayerTurn_EnemyAfter
{
    void PlayerTurn_EnemyAfter();
}
