/// <summary>
/// Called when the player ends the turn.
/// </summary>
public interface IP_TurnEnd
{
    void TurnEnd();
}
