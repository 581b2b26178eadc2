/*
 * Equipment with 10 each to critical, dodge, hit and crihit that buffs its wearer at battle start
 * and, at each turn end, looks for five of the wearer's team skills with different names; if
 * found, it deletes those five and adds a temporary S_StraightFlush_0 skill.
 */
using System.Collections.Generic;

using PicoTool;

namespace EItem
{
    public class StraightFlush : EquipBase, IP_TurnEnd, IP_BattleStart_Ones
    {
        public int PerNum;

        public void BattleStart(BattleSystem Ins)
        {
            BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_StraightFlush, BChar);
        }

        public override void Init()
        {
            base.Init();
            PlusStat.cri = 10;
            PlusStat.dod = 10;
            PlusStat.hit = 10;
            PlusStat.crihit = 10;
        }

        public void TurnEnd()
        {
            List<Skill> skills = new List<Skill>();
            foreach (Skill item in BChar.MyTeam.Skills)
            {
                if (item.Master == BChar)
                {
                    // Collection stops as soon as five distinct names are held.
                    if (skills.Count >= 5)
                    {
                        break;
                    }
                    bool find = false;
                    foreach (Skill data in skills)
                    {
                        // Skills sharing a name count once, the first seen being kept; with only
                        // four distinct names among the wearer's skills nothing happens.
                        if (item.MySkill.Name == data.MySkill.Name)
                        {
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {
                        skills.Add(item);
                    }
                }
            }
            if (skills.Count >= 5)
            {
                foreach (var item in skills)
                {
                    // Only the five kept skills are deleted; other copies of the same names stay.
                    item.Delete(false);
                }
                BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_StraightFlush_0, BChar, BChar.MyTeam), true);
            }
        }
    }
}
