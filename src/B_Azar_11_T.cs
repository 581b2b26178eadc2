/*
 * Buff that, on each FixedUpdate, attaches Azar_11_Ex to every team skill that deals damage or
 * heals and has AP 0. The ExtendedFind check stops a second copy from being attached.
 */
using GameDataEditor;

public class B_Azar_11_T : Buff
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        foreach (Skill skill in BChar.MyTeam.Skills)
        {
            if (skill.TargetDamage >= 1 || skill.TargetHeal >= 1)
            {
                if (skill.AP == 0)
                {
                    if (skill.ExtendedFind_DataName(GDEItemKeys.SkillExtended_Azar_11_Ex) == null)
                    {
                        skill.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Azar_11_Ex));
                    }
                }
            }
        }
    }
}
