/// <summary>
/// Called when the party loses a boss battle.
/// </summary>
public interface IP_BossBattleLose
{
    void BossLose();
}
