/// <summary>
/// Changes a heal the owner is about to receive.
/// </summary>
public interface IP_HealChange
{
    void HealChange(BattleChar Healer, BattleChar HealedChar, ref int HealNum, bool Cri);
}
