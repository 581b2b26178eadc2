/// <summary>
/// Called when a card of the team is played from the hand.
/// </summary>
public interface IP_SkillUseHand_Team
{
    void SKillUseHand_Team(Skill skill);
}
