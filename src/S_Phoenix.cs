/*
 * Most skills here check the character's passive and, when it is a P_Phoenix, add or remove skill
 * keys in its ChoiceListBattle. S_Phoenix_P_1 holds a reference to that same list, so its
 * description shows whatever the other skills have added when the text is built. The remaining
 * pieces do several smaller jobs. They heal the caster on hit and fire a follow-up at the weakest
 * teammate. They deal damage for drawn cards and raise allies to their Recovery value. They also
 * move a recently used skill to the top of the deck for gold and spend a bread item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class S_Phoenix_P_1 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        
        if(BChar.Info.Passive is P_Phoenix)
        {
            // The list is assigned by reference, so later Add or Remove calls on ChoiceListBattle
            // show up here. Without a P_Phoenix passive, an empty list is used.
            ChoiceSkillList = (BChar.Info.Passive as P_Phoenix).ChoiceListBattle;
        }
        else
        {
            ChoiceSkillList = new List<string>();
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override string DescExtended(string desc)
    {
        string SkillText = string.Empty;

        // Each key becomes a line of "\n - " plus that skill's name, replacing the "a&" marker. An
        // empty list replaces the marker with nothing.
        foreach (string Key in ChoiceSkillList)
        {
            SkillText += "\n - " + new GDESkillData(Key).Name;
        }

        return base.DescExtended(desc).Replace("a&", SkillText);
    }
}

public class SkillExtended_Phoenix_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // &b is fixed text and &a is 80% of attack, truncated. S_Phoenix_0_1 uses the same 80% and
        // 15% amounts.
        return base.DescExtended(desc).Replace("&b", "15%").Replace("&a", ((int)(BChar.GetStat.atk * 0.8f)).ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The follow-up is queued only when the caster is at 0 HP or below and Misc.RandomPer(100,
        // 50) passes.
        if(BChar.HP <= 0)
        {
            if(Misc.RandomPer(100,50))
                BattleSystem.DelayInput(PlusHit());
        }
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        // Heals the caster by 15% of max HP once for each target hit.
        BChar.Heal(BChar, BChar.GetStat.maxhp * 0.15f, BChar.GetCri(), true);
    }

    public IEnumerator PlusHit()
    {
        /// <summary>
        /// 제일 체력 낮은사람
        /// </summary>
        BattleChar Temp = null;
        // The first other living teammate seeds Temp. Because the comparison is >=, ties go to the
        // later teammate, so HP values of 30, 20 and 20 pick the last one.
        foreach(BattleChar BC in BChar.MyTeam.AliveChars)
        {
            if(BC != BChar)
            {
                if(Temp == null)
                {
                    Temp = BC;
                }
                if(Temp.HP >= BC.HP)
                {
                    Temp = BC;
                }
            }
        }

        // With no other living teammate, nothing is fired.
        if (Temp == null)
        {
            yield break;
        }

        yield return new WaitForSecondsRealtime(0.5f);
        // After a half-second real-time wait, the temporary S_Phoenix_0_1 skill is fired at that
        // teammate.
        BChar.ParticleOut(Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_0_1, BChar, BChar.MyTeam), Temp);
    }
}


public class S_Phoenix_0_1 : Skill_Extended, IP_ParticleOut_After
{
    public IEnumerator ParticleOut_After(Skill SkillD, List<BattleChar> Targets)
    {
        yield return null;

        // After the particle lands, the first target takes 80% of the caster's attack, truncated,
        // and the caster heals 15% of max HP.
        Targets[0].Damage(BChar, (int)(BChar.GetStat.atk * 0.8f));
        BChar.Heal(BChar, BChar.GetStat.maxhp * 0.15f, BChar.GetCri(), true);
    }
}


public class SkillExtended_Phoenix_1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // drawco draws with DrawInput as the callback and then queues Heal.
        BattleSystem.DelayInput(drawco());
    }

    public void DrawInput(Skill skill)
    {
        // Each drawn skill queues Damage. After 0.5 seconds, that skill's owner takes 5 from the
        // caster, unless the skill is in the LucySkill category.
        BattleSystem.DelayInput(Damage(skill));
    }

    public IEnumerator drawco()
    {
        yield return BattleSystem.instance.AllyTeam._Draw(DrawInput);
        BattleSystem.DelayInput(Heal());
    }

    public IEnumerator Damage(Skill skill)
    {
        yield return new WaitForSecondsRealtime(0.5f);
        if (skill.MySkill.Category.Key != GDEItemKeys.SkillCategory_LucySkill)
        {
            skill.Master.Damage(BChar, 5, BChar.GetCri(), false, false, 0, true);
        }
    }

    public IEnumerator Heal()
    {
        yield return new WaitForSecondsRealtime(1f);
        foreach (BattleAlly BA in BattleSystem.instance.AllyList)
        {
            // Each ally below their Recovery value is healed up to it; for example, Recovery 40
            // and HP 25 heal 15. Allies at or above Recovery are skipped.
            if(BA.HP < BA.Recovery)
            {
                int Heal = BA.Recovery - BA.HP;
                BA.Heal(BChar, Heal, false);
            }
        }
    }
}

public class B_Phoenix_2 : Buff
{
    public override void Init()
    {
        base.Init();

        // Damage rises by 33% per stack and hit falls by 50 per stack, while crit drops by a flat
        // 100. Two stacks give +66% damage and -100 hit.
        PlusPerStat.Damage = 33 * StackNum;

        PlusStat.hit = -50 * StackNum;
        PlusStat.cri = -100;
    }
}

public class SkillExtended_Phoenix_3 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Every use adds another S_Phoenix_3_0 key to the passive's choice list, so repeated uses
        // add duplicates.
        if(BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_3_0);
        }
    }

    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingleAfter(SkillD, Targets);

        BattleSystem.DelayInputAfter(After(Targets));
    }

    public IEnumerator After(List<BattleChar> Targets)
    {
        // If the first target survived, every enemy not among the targets is healed for 80.
        // Otherwise nobody is healed.
        if (!Targets[0].IsDead)
        {
            foreach(BattleEnemy BE in BattleSystem.instance.EnemyList)
            {
                if(Targets.Find(a => a == BE) == null){
                    BE.Heal(BChar, 80);
                }
            }
        }
        
        yield return null;
    }
}

public class B_Phoenix_3 : Buff
{
    public override void Init()
    {
        base.Init();

        PlusStat.AggroPer = -50;
    }
}


public class S_Phoenix_3_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        int b = 0;
        // Scans battle logs from newest to oldest, counting only ally uses that are neither
        // FreeUse nor PlusHit. The first such skill whose key is found, in the used deck first and
        // then the deck, gives the name for &a. Each counted log that is not found adds a miss,
        // and after 10 misses a fixed key string is used instead. If the logs run out, desc comes
        // back with &a unreplaced.
        for (int i = BChar.BattleInfo.BattleLogs.Count - 1; i >= 0; i--)
        {
            if (b >= 10)
            {
                return base.DescExtended(desc).Replace("&a", "CharText/SilverStein/Null");
            }

            if (BChar.BattleInfo.BattleLogs[i].WhoUse.Info.Ally)
            {

                if (!BChar.BattleInfo.BattleLogs[i].UsedSkill.FreeUse && !BChar.BattleInfo.BattleLogs[i].UsedSkill.PlusHit)
                {

                    if (BattleSystem.instance.AllyTeam.Skills_UsedDeck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID) != null)
                    {
                        Skill SkillTemp = BattleSystem.instance.AllyTeam.Skills_UsedDeck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID);
                        return base.DescExtended(desc).Replace("&a", SkillTemp.MySkill.Name);
                    }
                    else if (BattleSystem.instance.AllyTeam.Skills_Deck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID) != null)
                    {
                        Skill SkillTemp = BattleSystem.instance.AllyTeam.Skills_Deck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID);
                        return base.DescExtended(desc).Replace("&a", SkillTemp.MySkill.Name);
                    }
                    else
                    {
                        ++b;
                    }
                }
            }
        }

        return base.DescExtended(desc);
    }

    public override bool ButtonSelectTerms()
    {
        // The skill needs more than 50 gold, so exactly 50 is refused.
        if(PlayData.Gold <= 50)
        {
            return false;
        }
        return true;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Gold is spent before the search, so the 50 is paid even when no skill is found.
        PlayData.Gold -= 50;
        int b = 0;
        for (int i = BChar.BattleInfo.BattleLogs.Count - 1; i >= 0; i--)
        {
            if(b >= 10)
            {
                break;
            }

            if (BChar.BattleInfo.BattleLogs[i].WhoUse.Info.Ally)
            {

                if (!BChar.BattleInfo.BattleLogs[i].UsedSkill.FreeUse && !BChar.BattleInfo.BattleLogs[i].UsedSkill.PlusHit)
                {

                    if (BattleSystem.instance.AllyTeam.Skills_UsedDeck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID) != null)
                    {
                        Skill SkillTemp = BattleSystem.instance.AllyTeam.Skills_UsedDeck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID);
                        // Uses the same search as DescExtended. The found skill moves to index 0
                        // of the deck, taken from the used deck first and otherwise from within
                        // the deck, and the method then stops.
                        BattleSystem.instance.AllyTeam.Skills_UsedDeck.Remove(SkillTemp);
                        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0, SkillTemp);
                        return;
                    }
                    else if (BattleSystem.instance.AllyTeam.Skills_Deck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID) != null)
                    {
                        Skill SkillTemp = BattleSystem.instance.AllyTeam.Skills_Deck.Find(a => a.MySkill.KeyID == BChar.BattleInfo.BattleLogs[i].UsedSkill.MySkill.KeyID);
                        BattleSystem.instance.AllyTeam.Skills_Deck.Remove(SkillTemp);
                        BattleSystem.instance.AllyTeam.Skills_Deck.Insert(0, SkillTemp);
                        return;
                    }
                    else
                    {
                        ++b;
                    }
                }
            }
        }
    }
}

public class S_Phoenix_4_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_4);
        }
    }
}


public class S_Phoenix_4: Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Removes one bread item, then the first S_Phoenix_4 key from the choice list, if there is
        // one.
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_Bread);

        if (BChar.Info.Passive is P_Phoenix)
        {
            (BChar.Info.Passive as P_Phoenix).ChoiceListBattle.Remove(GDEItemKeys.Skill_S_Phoenix_4);
        }
    }

    public override bool ButtonSelectTerms()
    {
        // The skill can be used only while the inventory holds bread. A count of 0 disables it.
        if(PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread) == 0)
        {
            return false;
        }

        return true;
    }
}
