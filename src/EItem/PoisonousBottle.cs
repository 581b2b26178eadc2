/*
 * Equipment adding HIT_DOT that, every 30 FixedUpdate calls, scans the wearer's team skills for a
 * DOT-tagged buff in the skill's extensions' TargetBuff lists or its target or self effect buffs,
 * and gives each such skill an Extended_ReversedVictim if it has none.
 */
using GameDataEditor;

namespace EItem
{
    public class PoisonousBottle : EquipBase
    {
        /// <summary>
        /// Countdown to the next scan; it starts at 0, so the first FixedUpdate scans at once and
        /// resets it to 30.
        /// </summary>
        public int count;
        public override void Init()
        {
            PlusStat.HIT_DOT = 20;
            base.Init();
        }

        public override void FixedUpdate()
        {

            count--;
            if (count <= 0)
            {
                // Reset before the null checks, so a missing wearer still waits 30 calls before
                // the next try.
                count = 30;
                if (BChar != null && BChar.MyTeam != null)
                {
                    foreach (Skill item in BChar.MyTeam.Skills)
                    {
                        if (item.Master == BChar)
                        {
                            // Set by any of the three sources below; one match is enough and later
                            // matches change nothing.
                            bool find = false;
                            foreach (Skill_Extended ex in item.AllExtendeds)
                            {
                                foreach (BuffTag buff in ex.TargetBuff)
                                {
                                    if (buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                                    {
                                        find = true;
                                    }
                                }
                            }
                            // Effect buff lists can be null and are skipped then.
                            if (item.MySkill.Effect_Target.Buffs != null)
                            {
                                foreach (GDEBuffData buff in item.MySkill.Effect_Target.Buffs)
                                {
                                    if (buff.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                                    {
                                        find = true;
                                    }
                                }
                            }
                            if (item.MySkill.Effect_Self.Buffs != null)
                            {
                                foreach (GDEBuffData buff in item.MySkill.Effect_Self.Buffs)
                                {
                                    if (buff.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                                    {
                                        find = true;
                                    }
                                }
                            }

                            if (find)
                            {
                                // Checked by name so a skill that already has the extension is not
                                // given a second one on a later scan.
                                if (item.ExtendedFind("Extended_ReversedVictim") == null)
                                {
                                    item.ExtendedAdd(new Extended_ReversedVictim());
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
