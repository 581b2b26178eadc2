/// <summary>
/// Called on a member's passive when the member levels up.
/// </summary>
public interface IP_LevelUp
{
    void LevelUp();
}
