/// <summary>
/// Called on a buff that resisted a debuff.
/// </summary>
public interface IP_DebuffResist
{
    void Resist();
}
