/// <summary>
/// Called after any buff is added to any character.
/// </summary>
public interface IP_BuffAdd
{
    void Buffadded(BattleChar BuffUser, BattleChar BuffTaker, Buff addedbuff);
}
