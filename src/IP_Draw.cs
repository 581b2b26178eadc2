using System.Collections;

/// <summary>
/// Run as a coroutine after a card enters the hand.
/// </summary>
public interface IP_Draw
{
    IEnumerator Draw(Skill Drawskill, bool NotDraw);
}
