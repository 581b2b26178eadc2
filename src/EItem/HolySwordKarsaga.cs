/*
 * Equipment adding attack, HIT_DEBUFF and HIT_DOT that, at each turn end, picks one random skill
 * of the wearer from the ally team's Skills that heals or deals damage and adds the
 * HolySwordKarsaga extension to it.
 */
using System.Collections.Generic;
using GameDataEditor;

namespace EItem
{
    public class HolySwordKarsaga : EquipBase, IP_TurnEnd
    {
        public override void Init()
        {
            PlusStat.atk = 2;
            PlusStat.HIT_DEBUFF = 24;
            PlusStat.HIT_DOT = 24;
            base.Init();
        }

        public override void FixedUpdate()
        {
            base.FixedUpdate();
        }

        public void TurnEnd()
        {
            List<Skill> skills = new List<Skill>();
            foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
            {
                if (skill.Master == BChar)
                {
                    if (skill.IsHeal || skill.IsDamage)
                    {
                        skills.Add(skill);
                    }
                }
            }
            // With no qualifying skill nothing is added; no ExtendedFind check is made here, so
            // the same skill may be picked on later turns.
            if (skills.Count >= 1)
            {
                skills.Random().ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_HolySwordKarsaga_Ex));
            }
        }
    }
}
