/// <summary>
/// Called at the start of the first player turn of a battle.
/// </summary>
public interface IP_PlayerTurn_1
{
    void Turn1();
}
