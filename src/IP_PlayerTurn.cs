/// <summary>
/// Called at the start of every player turn.
/// </summary>
public interface IP_PlayerTurn
{
    void Turn();
}
