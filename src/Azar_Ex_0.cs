using GameDataEditor;

/// <summary>
/// Azar's mark on a card. MasterChar is the Azar ally who placed it.
/// </summary>
public class Azar_Ex_0 : Skill_Extended
{
    public BattleChar MasterChar;

    /// <summary>
    /// Marks the card, unless it already carries the mark.
    /// </summary>
    public static void Add(Skill skill, BattleChar Master)
    {
        if (skill == null || skill.ExtendedFind(GDEItemKeys.SkillExtended_Azar_Ex_0, false) != null)
        {
            return;
        }
        Azar_Ex_0 mark = (Azar_Ex_0)Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Azar_Ex_0);
        mark.MasterChar = Master;
        skill.ExtendedAdd(mark);
    }
}
