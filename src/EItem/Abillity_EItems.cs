/*
 * Equipment item scripts. Most only fill PlusStat and PlusPerStat in Init, some before base.Init
 * and some after, and often pair a gain with a drawback, such as WoodenBat's Damage 20 against hit
 * -8. Two items also react to battle events. SacredNecklace can copy heal skills, and
 * EnchantedRing rolls each player turn to force a skill. It uses a shared flag with any other
 * EnchantedRing in the party, so extra rings raise the chance rather than adding more rolls.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

namespace EItem
{
    public class CubicRing : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 4;
        }
    }
    public class WoodenSword : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 2;
        }

    }

    public class OldBilbe : EquipBase
    {
        public override void Init()
        {
            PlusStat.reg = 2;
            base.Init();
        }

    }

    public class Slipper : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.spd = 1;
            PlusStat.dod = 5;
        }
    }

    /// <summary>
    /// The badges each pair two stats, for example RoseBadge's cri 4 with HIT_DOT 15, and
    /// ShieldBadge's single def 15.
    /// </summary>
    public class RoseBadge : EquipBase
    {
        public override void Init()
        {
            PlusStat.cri = 4;
            PlusStat.HIT_DOT = 15;
            base.Init();
        }
    }

    public class GhostBadge : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 5;
            PlusStat.RES_CC = 20;
            base.Init();
        }
    }


    public class TargetBadge : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = 6;
            PlusStat.RES_DEBUFF = 20;
            base.Init();
        }

    }

    public class ShieldBadge : EquipBase
    {
        public override void Init()
        {
            PlusStat.def = 15;
            base.Init();
        }
    }

    public class WoodenBat : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 20; 
            PlusStat.hit = -8;
            base.Init();
        }
    }

    public class CubicNecklace : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.MaxHP = 15;
            PlusStat.dod = -5;
            base.Init();
        }
    }

    public class LongSword : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 10;
            PlusStat.cri = 3;
            PlusStat.hit = 2;
            base.Init();
        }
    }

    public class LifeStoneRing : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.MaxHP = 20;
            PlusStat.RES_DOT=15;
            PlusStat.HIT_CC = -10;
        }
    }

    /// <summary>
    /// The gambler, fugitive, banal-man and stupid-man rings each trade one stat for another. For
    /// example, RingofGambler gives +10 cri for -6 hit, and RingofStupidman gives +20 def for -20
    /// dod.
    /// </summary>
    public class RingofGambler : EquipBase
    {
        public override void Init()
        {
            PlusStat.cri = 10;
            PlusStat.hit = -6;
            base.Init();
        }
    }

    public class RingofFugitive : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 20;
            PlusStat.DMGTaken = 10;
            base.Init();
        }
    }


    public class RingofBanalman : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = 8;
            PlusStat.cri = -3;
            base.Init();
        }

    }

    public class RingofStupidman : EquipBase
    {
        public override void Init()
        {
            PlusStat.def = 20;
            PlusStat.dod = -20;
            base.Init();
        }

    }

    public class NecklaceofLife : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.MaxHP = 20;
            base.Init();
        }

    }

    /// <summary>
    /// Raises the three HIT_ values by 20 each, mirroring SafetyPrayAmulet, which raises the
    /// matching three RES_ values by 20.
    /// </summary>
    public class LuckPrayAmulet : EquipBase
    {
        public override void Init()
        {
            PlusStat.HIT_CC = 20;
            PlusStat.HIT_DEBUFF = 20;
            PlusStat.HIT_DOT = 20;
            base.Init();
        }
    }

    public class SafetyPrayAmulet : EquipBase
    {
        public override void Init()
        {
            PlusStat.RES_CC = 20;
            PlusStat.RES_DEBUFF = 20;
            PlusStat.RES_DOT = 20;
            base.Init();
        }
    }

    public class LeavesBelt : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.HEALTaken = 33;
            PlusStat.spd = 1;
        }
    }



    public class BastardSword : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 20;
            PlusStat.HEALTaken = -15;
        }
    }

    /// <summary>
    /// Adds 2 to each of seven stats, from atk through reg.
    /// </summary>
    public class StarRing : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.atk = 2;
            PlusStat.def = 2;
            PlusStat.cri = 2;
            PlusStat.dod = 2;
            PlusStat.hit = 2;
            PlusStat.maxhp = 2;
            PlusStat.reg = 2;
        }
    }

    public class CeremonialGloves : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.MaxHP = -15;
            PlusPerStat.Heal = 20;

            base.Init();
        }

    }

    public class PrayersHand : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Heal = 20;
            PlusPerStat.Damage = -35;
            PlusStat.RES_DOT = 10;
            base.Init();
        }
    }

    public class SunCape : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.MaxHP = 20;
            PlusStat.HIT_CC = 15;
            PlusStat.RES_DOT = -20;
            PlusStat.dod = -8;
        }
    }

    public class CrescentCape : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 15;
            PlusPerStat.Heal = 15;
            PlusStat.dod = 5;
            PlusPerStat.MaxHP = -20;
        }
    }

    public class ThrowingDagger : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 10;
            PlusStat.cri = 6;
            PlusStat.HIT_DOT = 10;
            PlusStat.HIT_DEBUFF = 10;

            base.Init();
        }

    }

    public class Rapier : EquipBase
    {
        public override void Init()
        {
            PlusStat.cri = 5;
            PlusPerStat.Damage = 10;
            PlusStat.spd = 1;
            base.Init();
        }
    }

    public class WrathfulAxe : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = 28;
            PlusStat.spd = -2;
        }
    }

    public class RoseArmor : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.MaxHP = 20;
            PlusStat.atk = 1;
            PlusStat.dod = -9;
            base.Init();
        }
    }

    public class BibleRevisedEdition : EquipBase
    {
        public override void Init()
        {
            PlusStat.cri = 10;
            PlusPerStat.Heal = 10;
            PlusStat.HIT_DEBUFF = 15;
            base.Init();
        }
    }

    /// <summary>
    /// The only item here that sets PlusCriDmg.
    /// </summary>
    public class RingofDeath : EquipBase
    {
        public override void Init()
        {
            PlusStat.PlusCriDmg = 15;
            PlusStat.cri = 10;
            PlusPerStat.MaxHP = -10;
            base.Init();
        }
    }

    public class RingofMedia : EquipBase
    {
        public override void Init()
        {
            PlusStat.dod = 10;
            PlusStat.RES_CC = 30;
            base.Init();
        }
    }

    public class SceptreofLife : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Heal = 20;
            PlusStat.RES_DOT = 20;
            PlusStat.RES_CC = -10;
            base.Init();
        }
    }

    public class Finale : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = 2;
            PlusPerStat.Damage = 15;
            PlusPerStat.MaxHP = -15;
            base.Init();
        }
    }

    public class RingofHunt : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = 5;
            PlusStat.atk = 2;
            base.Init();
        }
    }

    public class RingofBlood : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = -5;
            PlusStat.cri = 7;
            PlusPerStat.Damage = 15;
            base.Init();
        }
    }

    public class SacredNecklace : EquipBase,IP_SkillUse_User
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Damage = -10;
            PlusStat.hit = -3;
            PlusPerStat.Heal = 10;
        }
        /// <summary>
        /// Only non-free, non-basic heal skills qualify. Each qualifying use has a 40-in-100 chance
        /// to clone the skill, attach the SacredNecklace_Ex extension and add the clone to the
        /// team. Skills on which ExtendedFind locates Extended_SacredNecklace are skipped, so a
        /// skill carrying that extension is never copied again.
        /// </summary>
        public void SkillUse(Skill SkillD, List<BattleChar> Targets)
        {
            if (SkillD.FreeUse == false && SkillD.BasicSkill == false)
            {
                if (SkillD.IsHeal == true && SkillD.ExtendedFind("Extended_SacredNecklace",false) == null)
                {
                    if (Misc.RandomPer(100, 40))
                    {
                        Skill SkillE = SkillD.CloneSkill(true, BChar);
                        SkillE.ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_SacredNecklace_Ex));
                        BChar.MyTeam.Add(SkillE, true);
                    }

                }
            }
        }
    }

    /// <summary>
    /// AmuletofAnger's +50 and AmuletofStability's -25 are the only AggroPer changes here.
    /// </summary>
    public class AmuletofAnger : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.def = 8;
            PlusPerStat.MaxHP = 15;
            PlusStat.AggroPer = 50;
        }
    }

    /// <summary>
    /// A ring rolls in Turn only while its flag is false. A ring that fires sets the flag on every
    /// other ring, and BattleStart and TurnEnd clear it again.
    /// </summary>
    public class EnchantedRing : EquipBase, IP_PlayerTurn, IP_BattleStart_Ones, IP_TurnEnd
    {

        /// <summary>
        /// Public so that other EnchantedRing instances can mark this one as having been preempted
        /// this turn.
        /// </summary>
        public bool flag = false;
        public void BattleStart(BattleSystem Ins)
        {
            flag = false;
        }

        public override void Init()
        {
            PlusStat.RES_CC = -10;
            PlusStat.RES_DEBUFF = -10;
            PlusStat.RES_DOT = -10;
        }



        public void Turn()
        {
            if (flag == false)
            {

                // The chance is 50, raised to 100 when another equipped item in the ally list also
                // runs an EnchantedRing script. Example: with two rings worn, whichever ring's
                // Turn runs first sees the other, fires for certain and flags the other. The
                // second ring then skips, so exactly one forced skill happens that turn. With one
                // ring, it fires half the time.
                int per = 50;

                foreach (BattleAlly alliv in BattleSystem.instance.AllyList)
                {
                    foreach (ItemBase ib in alliv.Info.Equip)
                    {
                        if (ib != null)
                        {
                            // Excluding MyItem keeps a single ring from counting itself.
                            if (ib != MyItem)
                            {
                                if (((ib) as Item_Equip).ItemScript is EnchantedRing)

                                    per = 100;
                            }
                        }
                    }
                    // Stops scanning further allies once another ring is found; the current ally's
                    // equipment is still scanned in full.
                    if (per == 100)
                        break;
                }
                if (Misc.RandomPer(100, per))
                {
                    // Forces the owner to perform a temporary skill cast by the dummy ally, then
                    // flags every other ring. This ring's own flag stays false.
                    BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Skill.TempSkill(GDEItemKeys.Skill_S_EnchantedRing, (BattleChar)BChar.MyTeam.DummyCharAlly, BChar.MyTeam), BChar));
                    foreach (BattleAlly alliv in BattleSystem.instance.AllyList)
                    {
                        foreach (ItemBase ib in alliv.Info.Equip)
                        {
                            if (ib != null)
                            {
                                if (ib != MyItem)
                                {
                                    if (((ib) as Item_Equip).ItemScript is EnchantedRing)
                                        ((((ib) as Item_Equip).ItemScript as EnchantedRing)).flag = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void TurnEnd()
        {
            // Clearing here lets every ring roll again on the next turn.
            flag = false;
        }
    }

    /// <summary>
    /// The only item in this set that adds Penetration.
    /// </summary>
    public class IronFist : EquipBase
    {
        public override void Init()
        {
            PlusPerStat.Damage = 15;
            PlusStat.def = 3;
            PlusStat.hit = -6;
            PlusStat.Penetration = 33;
            base.Init();
        }
    }

    public class AmuletofStability : EquipBase
    {
        public override void Init()
        {
            base.Init();
            PlusStat.maxhp = 5;
            PlusStat.atk = 1;
            PlusStat.reg = 2;
            PlusStat.AggroPer = -25;
        }
    }
}
