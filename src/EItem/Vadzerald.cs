/*
 * Equipment adding damage, heal, speed, HIT_DOT and HIT_DEBUFF that, at each turn end, picks one
 * random skill of the wearer from its team's Skills and adds the Vadzerald extension to it.
 */
using System.Collections.Generic;

namespace EItem
{
    public class Vadzerald : EquipBase, IP_TurnEnd
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 18;
            PlusPerStat.Heal = 18;
            PlusStat.spd = 1;
            PlusStat.HIT_DOT = 20;
            PlusStat.HIT_DEBUFF = 20;
        }
        public void TurnEnd()
        {
            List<Skill> skills = new List<Skill>();
            foreach (Skill item in BChar.MyTeam.Skills)
            {
                if (item.Master == BChar)
                {
                    skills.Add(item);
                }
            }
            // Any skill of the wearer qualifies; with none nothing happens, and the same skill can
            // be picked again later.
            if (skills.Count != 0)
            {
                skills.Random().ExtendedAdd(Skill_Extended.DataToExtended(
                    GameDataEditor.GDEItemKeys.SkillExtended_Vadzerald_Ex));
            }

        }
    }
}
