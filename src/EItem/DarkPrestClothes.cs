/*
 * Equipment adding heal bonus and dodge that, every FixedUpdate during battle, attaches the
 * DarkPrestClothes extension to each of the wearer's team skills that heals, deals no damage and
 * has the s_targettype_ally target key.
 */
namespace EItem
{
    public class DarkPrestClothes : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 20;
            PlusStat.dod = 5;
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // Outside battle, or with no wearer, the scan is skipped.
            if (BattleSystem.instance != null && BChar != null)
            {
                foreach (var skill in BChar.MyTeam.Skills)
                {
                    if (skill.Master == BChar)
                    {
                        if (skill.IsHeal)
                        {
                            if (!skill.IsDamage)
                            {
                                // Checking for the extension first keeps the per-frame poll from
                                // adding it more than once to the same skill; skills that both
                                // heal and damage never qualify.
                                if (skill.ExtendedFind("Extended_DarkPrestClothes") == null)
                                {
                                    if (skill.MySkill.Target.Key == GameDataEditor.GDEItemKeys.s_targettype_ally)
                                    {
                                        skill.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_DarkPrestClothes_Ex));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
