/// <summary>
/// Called when a card is discarded from the hand (Click: by the player's discard).
/// </summary>
public interface IP_Discard
{
    void Discard(bool Click, Skill skill);
}
