/// <summary>
/// Called when a character comes into battle (BattleChar.AwakeChar) and when an awake buff is added.
/// </summary>
public interface IP_Awake
{
    void Awake();
}
