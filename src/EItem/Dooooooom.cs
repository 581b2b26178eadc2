/*
 * Equipment adding damage and hit that, every FixedUpdate in battle, gives the fourth skill in the
 * ally team's Skills list the DemonHunter extension if it lacks it.
 */
using GameDataEditor;

namespace EItem
{
    public class Dooooooom : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 20;
            PlusStat.hit = 7;
            base.Init();
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
            // The Count check of at least 4 keeps index 3 in range; with fewer skills nothing
            // happens, and the skill there need not belong to the wearer.
            if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Skills.Count >= 4)
            {
                if (BattleSystem.instance.AllyTeam.Skills[3] != null)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[3].ExtendedFind_DataName(GDEItemKeys.SkillExtended_DemonHunter_Ex) == null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[3].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_DemonHunter_Ex));
                    }
                }
            }
        }
    }
}
