/// <summary>
/// Called when an enemy comes into battle.
/// </summary>
public interface IP_EnemyAwake
{
    void EnemyAwake(BattleChar Enemy);
}
