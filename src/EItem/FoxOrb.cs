/*
 * Two linked items: FoxOrb takes its per-stat damage from a counter in PlayData.TSavedata and
 * raises it on each kill by a wearer that Misc.IsFemale accepts, and at 13 shows a text effect and
 * swaps itself in the equipment for FoxOrb_0. FoxOrb_0 gives fixed stats and heals such a wearer
 * from damage dealt.
 */
using UnityEngine;

namespace EItem
{
    public class FoxOrb : EquipBase, IP_Kill
    {
        public override void Init()
        {
            PlusStat.DMGTaken = 20;
            PlusStat.cri = -10;
            OnePassive = true;
            // Damage is counter times 1.5, truncated: a counter of 5 gives 7, 12 gives 18.
            PlusPerStat.Damage = (int)(PlayData.TSavedata.Item_FoxOrb * 1.5f);
        }

        /// <summary>
        /// Recomputed every frame so a new kill shows in the stat without running Init again.
        /// </summary>
        public override void FixedUpdate()
        {
            PlusPerStat.Damage = (int)(PlayData.TSavedata.Item_FoxOrb * 1.5f);
        }

        public void KillEffect(SkillParticle SP)
        {
            // Only kills made by the wearer's own skill count.
            if (SP.UseStatus == BChar)
            {
                if (Misc.IsFemale(BChar.Info.KeyData))
                {
                    PlayData.TSavedata.Item_FoxOrb++;
                    // The kill that brings the counter to 13 or more triggers the swap; lower
                    // counts only show progress text.
                    if (PlayData.TSavedata.Item_FoxOrb >= 13)
                    {
                        GameObject go = Misc.UIInst(BChar.BattleInfo.EffectView);
                        // Allies get the text at their position, enemies at their top position.
                        if (BChar.Info.Ally)
                        {
                            go.transform.position = BChar.GetPos();
                        }
                        else
                        {
                            go.transform.position = BChar.GetTopPos();
                        }
                        go.GetComponent<EffectView>().TextOut(BChar.Info.Ally, I2.Loc.ScriptLocalization.UI_Battle_Item.FoxOrb_0);

                        // Every slot holding this item is replaced with a new FoxOrb_0 from
                        // GetItem.
                        for (int i = 0; i < MyChar.Equip.Count; i++)
                        {
                            if (MyChar.Equip[i] == MyItem)
                            {
                                MyChar.Equip[i] = GetItem(GameDataEditor.GDEItemKeys.Item_Equip_FoxOrb_0);
                            }
                        }
                    }
                    else
                    {
                        GameObject go = Misc.UIInst(BChar.BattleInfo.EffectView);
                        if (BChar.Info.Ally)
                        {
                            go.transform.position = BChar.GetPos();
                        }
                        else
                        {
                            go.transform.position = BChar.GetTopPos();
                        }
                        // The progress text is formatted with the current count and 13, for
                        // example 5 and 13.
                        go.GetComponent<EffectView>().TextOut(BChar.Info.Ally, string.Format(I2.Loc.ScriptLocalization.UI_Battle_Item.FoxOrb_1, PlayData.TSavedata.Item_FoxOrb, 13));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Upgraded form placed by FoxOrb; on each attack by a wearer that Misc.IsFemale accepts, it
    /// heals the wearer by Misc.PerToNum of the damage with 20, skipping results below 1.
    /// </summary>
    public class FoxOrb_0 : EquipBase, IP_SkillUse_Target
    {
        public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
        {
            if (Misc.IsFemale(BChar.Info.KeyData))
            {
                if (DMG != 0 && Misc.PerToNum(DMG, 20) >= 1)
                {
                    BChar.Heal(BChar, Misc.PerToNum(DMG, 20));
                }
            }
        }

        public override void Init()
        {
            PlusPerStat.Damage = 20;
            PlusStat.dod = 8;
            PlusStat.Penetration = 25;
            PlusStat.hit = 4;
            base.Init();
        }
    }
}
