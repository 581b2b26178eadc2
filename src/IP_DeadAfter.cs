/// <summary>
/// Called after the owner's death has been handled.
/// </summary>
public interface IP_DeadAfter
{
    void DeadAfter();
}
