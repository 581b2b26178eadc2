using System.Collections.Generic;

/// <summary>
/// The buffs a skill extension gives to the skill's user when the skill is used.
/// </summary>
public class SelfBuff : List<BuffTag>
{
}
