/// <summary>
/// Called when the owner dies.
/// </summary>
public interface IP_Dead
{
    void Dead();
}
