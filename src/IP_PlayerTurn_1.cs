/// <summary>
/// Called at the start of every player turn, once the hand is drawn.
/// </summary>
public interface IP_PlayerTurn_1
{
    void Turn1();
}
