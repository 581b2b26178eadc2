/// <summary>
/// Called when the player presses the end-turn button, before the enemy turn.
/// </summary>
public interface IP_TurnEndButtonEnemy
{
    void TurnEndButtonEnemy();
}
