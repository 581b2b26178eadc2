/// <summary>
/// Shows the targets an enemy skill will pick.
/// </summary>
public interface IP_TargetAIPreview
{
    void TargetAIPreview(BattleEnemy MyBchar);
}
