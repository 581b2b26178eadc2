/*
 * Base buff for cursed elite enemies. Init raises HP and resistances, grants an extra action and
 * picks the reward the enemy drops. BattleStart may put an uncurse skill into the ally hand.
 * Uncurse takes back one extra action and cancels one queued cast. Dead hands the reward over.
 * Subclasses add their own effect and red name prefix by overriding Init and Uncurse and calling
 * the base.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class B_CursedMob : Buff, IP_Dead, IP_BattleStart_Ones
{
    public B_CursedMob()
    {

    }

    public void BattleStart(BattleSystem Ins)
    {
        // Both conditions must hold: the uncurse scroll must be identified in the save data, and
        // at least one must be in the inventory. The temporary skill belongs to LucyChar.
        if (PlayData.TSavedata.IdentifyItems.Find((string a) => a == GDEItemKeys.Item_Scroll_Scroll_Uncurse) != null && PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Scroll_Scroll_Uncurse) >= 1)
        {
            BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_UnCurse, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam), true);
        }
    }

    public virtual void Uncurse()
    {
        // Drops only the most recently added extra action. The count guard keeps RemoveAt from
        // running on an empty list.
        if (BChar.Info.PlusActCount.Count >= 1)
        {
            BChar.Info.PlusActCount.RemoveAt(BChar.Info.PlusActCount.Count - 1);
        }
        // Scans the cast queue from the end, so the latest cast queued by this bearer is wasted
        // and removed. The break limits it to one cast, and walking backwards keeps RemoveAt from
        // shifting unscanned entries.
        for (int i = BattleSystem.instance.EnemyCastSkills.Count - 1; i >= 0; i--)
        {
            if (BattleSystem.instance.EnemyCastSkills[i].Usestate == BChar)
            {
                BattleSystem.instance.ActWindow.CastingWaste(BattleSystem.instance.EnemyCastSkills[i].skill);
                BattleSystem.instance.EnemyCastSkills.RemoveAt(i);
                break;
            }
        }
        BE.OffEvent.Invoke();

        EffectView.TextOutSimple(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_CursedMob_Uncurse).Name);
        MasterAudio.PlaySound("SE_Buff_Nomal");
    }

    public virtual void Dead()
    {
        // Itemviews is filled in Init, so the chosen reward joins the battle rewards only when the
        // bearer dies.
        BattleSystem.instance.Reward.AddRange(Itemviews);
    }

    public override void Init()
    {
        base.Init();

        // Raises only the MaxHP stat, with no upkeep.
        PlusPerStat.MaxHP += 80;

        PlusStat.RES_CC += 25;
        PlusStat.RES_DEBUFF += 25;
        PlusStat.RES_DOT += 25;

        // ForceGetStat runs after the stat and action changes so they are applied before HP is
        // raised by 999.
        BChar.Info.PlusActCount.Add(1);
        BChar.Info.ForceGetStat();
        BChar.Info.Hp += 999;

        bool flag = false;
        // Equipment is dropped only by the six listed enemies on stage 2 or 4. Otherwise stage 1
        // gives an uncurse scroll and every other case gives 250 gold. For example, the horse on
        // stage 3 drops 250 gold, but on stage 4 it drops cursed equipment.
        if (BChar.Info.KeyData == GDEItemKeys.Enemy_S2_Horse ||
            BChar.Info.KeyData == GDEItemKeys.Enemy_S2_Pharos_Mage ||
            BChar.Info.KeyData == GDEItemKeys.Enemy_S3_Fugitive ||
            BChar.Info.KeyData == GDEItemKeys.Enemy_S3_Pharos_Assassin ||
            BChar.Info.KeyData == GDEItemKeys.Enemy_S3_Deathbringer ||
            BChar.Info.KeyData == GDEItemKeys.Enemy_S3_Pharos_Tanker)
        {
            if (PlayData.TSavedata.StageNum == 2 || PlayData.TSavedata.StageNum == 4)
                flag = true;
        }
        if (flag)
        {
            ItemBase IB = ItemBase.GetItem(PlayData.GetEquipRandom(2));
            // The random curse is skipped only when the SurgeStone passive is held.
            if (PlayData.Passive.Find(a => a.itemkey == GDEItemKeys.Item_Passive_SurgeStone) == null)
                (IB as Item_Equip).Curse = EquipCurse.RandomCurse(IB as Item_Equip);
            Itemviews.Add(IB);
        }
        else if (PlayData.TSavedata.StageNum == 1)
            Itemviews.Add(ItemBase.GetItem(GDEItemKeys.Item_Scroll_Scroll_Uncurse));
        else
            Itemviews.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, 250));
    }
}
