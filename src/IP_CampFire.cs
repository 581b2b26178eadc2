/// <summary>
/// Called on a member's passive when the party rests at a camp.
/// </summary>
public interface IP_CampFire
{
    void Camp();
}
