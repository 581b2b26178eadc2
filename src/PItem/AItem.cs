/*
 * Passive item effects, plus the buffs and card extensions they rely on in battle. Most items hook
 * battle events through IP_ interfaces (battle start, player turn, turn end, kill, skill use).
 * From there they change team AP, stats, the deck or the hand, or stack buffs on Lucy whose own
 * code acts at a threshold. Other items run every frame in FixedUpdate and attach an extension to
 * hand cards. They check by name first, so each card holds one copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

#region Buff

public class B_HuntersNose : Buff, IP_SkillUse_User_After
{
    public B_HuntersNose() { }
    public override void Init()
    {
        // 25 percent more damage while the buff lasts.
        PlusPerStat.Damage = 25;
        base.Init();
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // While the act window is open, any log entry from this turn where another ally used a
        // non-free skill removes the buff. Entries from earlier turns and free uses are ignored.
        if(BattleSystem.instance.ActWindow.On)
        {
            foreach(BattleLog a in BattleSystem.instance.BattleLogs)
            {
                if(a.Turn == BattleSystem.instance.TurnNum && a.WhoUse.Info.Ally && a.WhoUse != BChar && !a.UsedSkill.FreeUse)
                {
                    SelfDestroy();
                }
            }
        }
    }
    /// <summary>
    /// Also removed after a use reported through IP_SkillUse_User_After, so the bonus ends with
    /// that use.
    /// </summary>
    public void SkillUseAfter(Skill SkillD)
    {
        SelfDestroy();
    }
}
#endregion

#region Skill_Extended
public class Extended_EnchantedRing : Skill_Extended
{
    public Extended_EnchantedRing() { }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The AP goes to the team of the first target, so aiming first at an enemy gives the AP to
        // the enemy team.
        Targets[0].MyTeam.AP += 1;
    }
}
public class Extended_ReversedVictim : Skill_Extended
{
    public Extended_ReversedVictim() { }
    public override void Init()
    {
        base.Init();
        // Lowers the card's cost by 1.
        APChange = -1;
    }
}

public class B_DolorousStroke : Buff, IP_Hit, IP_SkillUse_Target
{
    public B_DolorousStroke() { }
    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // AttackEffect and Hit both remove the buff on a critical hit from a damaging or healing
        // skill, whichever of the two the game calls.
        if ((SP.SkillData.IsDamage || SP.SkillData.IsHeal) && Cri)
        {
            SelfDestroy();
        }
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if ((SP.SkillData.IsDamage || SP.SkillData.IsHeal) && Cri)
        {
            SelfDestroy();
        }
    }

    public override void Init()
    {
        base.Init();
        // Bonuses scale with stacks: 3 stacks give 30 critical, 30 critical hit and 75 extra
        // critical damage. They are set in Init, so they follow the stack count at that call.
        PlusStat.cri = 10 * StackNum;
        PlusStat.crihit = 10 * StackNum;
        PlusStat.PlusCriDmg = 25 * StackNum;
    }
}


public class B_KingEquip_0 : Buff, IP_SkillUseHand_Team
{
    public B_KingEquip_0() { }
    public void SKillUseHand_Team(Skill skill)
    {
        // At exactly 3 stacks, the owner's next card played from hand consumes the buff. A card
        // played by another ally does not.
        if(StackNum == 3 && skill.Master == this.BChar)
        {
            SelfDestroy();
        }
    }
    public override void Init()
    {
        base.Init();
        // The MP discount exists only at exactly 3 stacks; fewer stacks give no benefit.
        if(StackNum == 3)
        {
            PlusStat.PlusMPUse = -1;
        }
        else
        {
            PlusStat.PlusMPUse = 0;
        }
    }
}
public class DemonHunter_Ex : Skill_Extended
{
    public DemonHunter_Ex() { }
    public override void Init()
    {
        base.Init();
        // Cuts the card's cost by 99 while the extension stays on it.
        APChange = -99;
    }
    public override void SkillUseHand()
    {
        // After the card is played, Delete is queued to run after the current effects.
        BattleSystem.DelayInputAfter(Delete());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Once UsedApNum is negative, the extension survives only on the fourth card of the hand
        // (index 3). Fewer than 4 cards, or another card in that slot, removes it.
        if(MySkill.UsedApNum < 0)
        {
            if(BattleSystem.instance.AllyTeam.Skills.Count >= 4 && BattleSystem.instance.AllyTeam.Skills[3] != MySkill)
            {
                SelfDestroy();
            }
            else if(BattleSystem.instance.AllyTeam.Skills.Count < 4)
            {
                SelfDestroy();
            }
        }
    }

    public IEnumerator Delete()
    {
        // i-- and i++ cancel out, so every pass wastes the card at index 0. The loop runs while
        // the hand is not empty.
        int i = 0;
        while (i < BattleSystem.instance.AllyTeam.Skills.Count)
        {
            BattleSystem.instance.AllyTeam.Skills[i].MyButton.Waste();
            i--;
            i++;
        }
        yield return null;
    }
}
#endregion
#region Item
namespace PItem
{
    public class OldRule : PItem.PassiveBase
    {
        public OldRule() { }
    }
    /// <summary>
    /// Trigger is shared with Extended_ChaosHourglass, which reads it every frame to set its card's
    /// cost.
    /// </summary>
    public class ChaosHourglass : PassiveBase, IP_PlayerTurn_1, IP_SkillUseHand_Team
    {
        public bool Trigger;
        public ChaosHourglass() { }
        
        public override void Init()
        {
            // The price of the item: one fewer discard and 1 less speed.
            PlusStat.PlusDiscard = -1;
            PlusStat.spd = -1;
            base.Init();
        }
        
        public override void FixedUpdate()
        {
            // Every hand card without the extension gets one linked to this item, so cards drawn
            // later are covered on the next frame.
            foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
            {
                if (skill.ExtendedFind("Extended_ChaosHourglass", false) == null)
                {
                    Extended_ChaosHourglass NewEx = new Extended_ChaosHourglass() { MyItem = this };
                    skill.ExtendedAdd(NewEx);
                }
            }
        }
        

        public void Turn1()
        {
            // Turn1 opens the discount window.
            Trigger = true;
        }

        public void SKillUseHand_Team(Skill skill)
        {
            // The first card played from hand that is neither forced nor basic closes the window,
            // so that card is the last one discounted.
            if(!skill.ForceAction && !skill.BasicSkill)
            {
                Trigger = false;
            }
        }
    }

    public class OldHourglass : PassiveBase
    {
        public OldHourglass() { }
        public override void Init()
        {
            base.Init();
            PlusStat.spd = 100;
        }
    }
    public class ManaBlaze : PassiveBase, IP_BattleStart_Ones, IP_PlayerTurn
    {
        public ManaBlaze() { }

        public void BattleStart(BattleSystem Ins)
        {
            // MPR +2 from the start of battle.
            PlusStat.MPR = 2;
        }

        public void Turn()
        {
            // The bonus is cleared on the first player turn whose TurnNum is not 0, so it holds
            // only while TurnNum is 0.
            if(BattleSystem.instance.TurnNum != 0)
            {
                PlusStat.MPR = 0;
            }
        }
    }
    public class EndlessSoul : PassiveBase, IP_Kill
    {
        public EndlessSoul() { }
        public override void Init()
        {
            OnePassive = true;
            base.Init();
        }

        public void KillEffect(SkillParticle SP)
        {
            // Each kill grants one AP.
            BattleSystem.instance.AllyTeam.AP++;
        }
    }
    public class TimeStorage : PassiveBase, IP_TurnEnd
    {
        public int SaveAP;
        public TimeStorage() { }
        public override void Init()
        {
            base.Init();
        }
        
        public void TurnEnd()
        {
            // AP left at turn end becomes MPR, capped at 2: 3 AP left gives 2, and 1 gives 1. It
            // is recomputed at every turn end, not accumulated.
            SaveAP = BattleSystem.instance.AllyTeam.AP;
            if (SaveAP >= 2)
                SaveAP = 2;
            PlusStat.MPR = (SaveAP);
        }
    }
    public class LastFlame : PassiveBase
    {
        public LastFlame() { }
        public override void Init()
        {
            base.Init();
            PlusStat.DeadImmune = (33);            
        }
    }
    public class WhiteMoon : PassiveBase
    {
        public WhiteMoon() { }
        public override void Init()
        {
            base.Init();
            PlusStat.HIT_CC = (15);
            PlusStat.HIT_DEBUFF = (15);
            PlusStat.HIT_DOT = (15);
            PlusStat.hit = (3);
            
        }
    }
    public class BlackMoon : PassiveBase
    {
        public BlackMoon() { }
        public override void Init()
        {
            base.Init();
            PlusStat.RES_CC = (15);
            PlusStat.RES_DEBUFF = (15);
            PlusStat.RES_DOT = (15);
            PlusStat.dod = (3);
        }
    }
    public class AncientShield : PassiveBase,IP_BattleStart_Ones
    {
        public AncientShield() { }
        public void BattleStart(BattleSystem Ins)
        {
            // The barrier grows with the stage: stage 3 gives 7 + 6 = 13 HP. The value is
            // assigned, not added, so it replaces any barrier HP already set.
            Ins.AllyTeam.partybarrier.BarrierHP = 7 + (2 * PlayData.TSavedata.StageNum);
        }
    }
    public class QuickCasting : PassiveBase
    {
        public QuickCasting() { }

    }
    public class ShadowOrb : PassiveBase, IP_SkillUseHand_Team
    {
        public ShadowOrb() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void SKillUseHand_Team(Skill skill)
        {
            // Whenever a card played from hand leaves the hand empty, one card is drawn.
            if (BattleSystem.instance.AllyTeam.Skills.Count == 0)
                BattleSystem.instance.AllyTeam.Draw();
        }
    }
    public class ShineStone : PassiveBase,IP_BattleStart_Ones
    {
        public ShineStone() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void BattleStart(BattleSystem Ins)
        {
            // Moves the fog turn one turn later. TankRelic fires on the fog turn, so this also
            // delays it.
            Ins.FogTurn += 1;
        }
    }
    public class Trailofmadness :PassiveBase, IP_EnemyAwake
    {        
        public Trailofmadness() { }
        public override void Init()
        {
            base.Init();
        }
        public void EnemyAwake(BattleChar Enemy)
        {
            // Each awakened enemy gets the overkill-tracking buff once, applied by DummyChar
            // rather than by an ally.
            if (!Enemy.BuffFind(GDEItemKeys.Buff_B_Trailofmadness_E))
            {
                Enemy.BuffAdd(GDEItemKeys.Buff_B_Trailofmadness_E, BattleSystem.instance.DummyChar);
            }
        }
    }
    public class Magiclamp : PassiveBase, IP_TurnEnd
    {
        public Magiclamp() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void TurnEnd()
        {
            // Runs only when at least 1 AP is left at turn end, and no AP is spent here.
            if (BattleSystem.instance.AllyTeam.AP >= 1)
            {
                List<GDESkillData> list = new List<GDESkillData>();

                foreach (GDESkillData skilldata in PlayData.ALLSKILLLIST)
                {
                    // The pool keeps character skills that drop normally: owned by a character,
                    // not Lucy's or default skills, not NoDrop or locked, and not Phoenix_6 by Key
                    // or KeyID. Skills of a locked character count only once the save has unlocked
                    // that character.
                    if(skilldata.User != string.Empty && skilldata.Category.Key != GDEItemKeys.SkillCategory_LucySkill && skilldata.Category.Key != GDEItemKeys.SkillCategory_DefultSkill && !skilldata.NoDrop && !skilldata.Lock)
                    {
                        GDECharacterData data = new GDECharacterData(skilldata.User);
                        if (skilldata.KeyID == GDEItemKeys.Skill_S_Phoenix_6 || skilldata.Key == GDEItemKeys.Skill_S_Phoenix_6)
                        {
                            continue;
                        }
                        if (data != null)
                        {
                            if (!data.Lock)
                            {
                                list.Add(skilldata);
                            }
                            else
                            {
                                if (SaveManager.IsUnlock(skilldata.User, SaveManager.NowData.unlockList.UnlockCharacter))
                                {
                                    list.Add(skilldata);
                                }
                            }
                        }
                    }
                }
                
                // A random ally casts the chosen skill for free through the delayed random-use
                // routine.
                BattleChar User = BattleSystem.instance.AllyList.Random();
                Skill whatskill = Skill.TempSkill(list.Random().Key, User, User.MyTeam);
                whatskill.FreeUse = true;
                BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(User, whatskill));
            }
        }
    }
    public class WitchRelic : PassiveBase, IP_PlayerTurn
    {
        public WitchRelic() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }

        public void Turn()
        {
            // Adds one stack to Lucy each player turn; B_WitchRelic acts when Init runs at the
            // third stack.
            BattleSystem.instance.AllyTeam.LucyAlly.BuffAdd(GDEItemKeys.Buff_B_WitchRelic, BattleSystem.instance.AllyTeam.LucyAlly);
        }
    }
    public class GolemRelic : PassiveBase, IP_PlayerTurn
    {
        public GolemRelic() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }

        public void Turn()
        {
            // Adds one stack to Lucy each player turn; B_GolemRelic enchants a hand card when Init
            // runs at the third stack.
            BattleSystem.instance.AllyTeam.LucyAlly.BuffAdd(GDEItemKeys.Buff_B_GolemRelic, BattleSystem.instance.AllyTeam.LucyAlly);
        }
    }
    public class TankRelic : PassiveBase, IP_PlayerTurn
    {
        public TankRelic() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }

        public void Turn()
        {
            // Fires only on the turn equal to FogTurn, casting S_TankRelic for free as Lucy.
            if (BattleSystem.instance.TurnNum == BattleSystem.instance.FogTurn)
            {
                Skill NewSkill = Skill.TempSkill(GDEItemKeys.Skill_S_TankRelic, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam);
                NewSkill.FreeUse = true;
                NewSkill.PlusHit = true;
                BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(BattleSystem.instance.AllyTeam.LucyChar, NewSkill, false, true, false));
            }
        }
    }
    public class TwinsRelic : PassiveBase, IP_BattleStart_Ones
    {
        public TwinsRelic() { }

        public void BattleStart(BattleSystem Ins)
        {
            // Only boss battles get the S_TwinsRelic card, placed at a random position in the
            // deck.
            if(BattleSystem.instance.BossBattle)
            {
                BattleSystem.instance.AllyTeam.Skills_Deck.InsertRandom(Skill.TempSkill(GDEItemKeys.Skill_S_TwinsRelic, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam));
            }
        }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
    }
    public class blackRabbit : PassiveBase, IP_BattleStart_Ones
    {
        public blackRabbit() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void BattleStart(BattleSystem Ins)
        {
            // Boss battles add 400 gold to the battle reward.
            if(Ins.BossBattle)
                Ins.Reward.Add(ItemBase.GetItem(GDEItemKeys.Item_Misc_Gold, 400));
        }
    }
    public class JokerCard : PassiveBase, IP_BattleStart_Ones
    {
        public JokerCard() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void BattleStart(BattleSystem Ins)
        {
            // Every battle places one S_JokerCard at a random position in the deck.
            BattleSystem.instance.AllyTeam.Skills_Deck.InsertRandom(Skill.TempSkill(GDEItemKeys.Skill_S_JokerCard, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam));
        }
    }
    public class MindsEye : PItem.PassiveBase
    {
        public MindsEye() { }
        public override string DescExtended(string desc)
        {
            // The &a placeholder in the description is filled with 94.
            return base.DescExtended(desc).Replace("&a", "94");
        }
        public override void Init()
        {
            base.Init();
            PlusStat.HitMaximum = true;
        }
    }

    public class Crossoflight : PassiveBase, IP_SkillUse_User
    {
        public Crossoflight() { }
        public void SkillUse(Skill SkillD, List<BattleChar> Targets)
        {
            // Spending: with 4 or more Crossoflight stacks on Lucy, an ally's ordinary card (not
            // free, extra, forced or basic) aimed at an enemy also hits every other living enemy.
            // The buff is then removed.
            if(BattleSystem.instance.AllyTeam.LucyAlly.BuffFind(GDEItemKeys.Buff_B_Crossoflight) && BattleSystem.instance.AllyTeam.LucyAlly.BuffReturn(GDEItemKeys.Buff_B_Crossoflight).StackNum >= 4
                && SkillD.Master.Info.Ally && SkillD.Master.Info.Ally != Targets[0].Info.Ally && !SkillD.FreeUse && !SkillD.PlusHit && !SkillD.ForceAction && !SkillD.BasicSkill)
            {
                foreach (BattleChar target in BattleSystem.instance.EnemyTeam.AliveChars)                
                {
                    // Skips the original target so it isn't added twice.
                    if (target != Targets[0])
                        Targets.Add(target);
                }
                BattleSystem.instance.AllyTeam.LucyAlly.BuffRemove(GDEItemKeys.Buff_B_Crossoflight);
            }
            // Gaining: an ordinary healing card aimed at an ally adds one stack. The two branches
            // can't both fire on one use, because one needs an enemy as first target and the other
            // needs an ally.
            if(SkillD.Master.Info.Ally && SkillD.Master.Info.Ally == Targets[0].Info.Ally && !SkillD.FreeUse && !SkillD.PlusHit && !SkillD.ForceAction && !SkillD.BasicSkill && SkillD.IsHeal)
            {
                BattleSystem.instance.AllyTeam.LucyAlly.BuffAdd(GDEItemKeys.Buff_B_Crossoflight, BattleSystem.instance.AllyTeam.LucyAlly);
            }
        }
    }
    public class SkeletonKey : PassiveBase, PassiveItem_EnableItem
    {
        public SkeletonKey() { }

        public void EnableItem()
        {
            // Enabling the item grants 10 keys at once.
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key, 10));
        }
    }
    public class Librariansjournal : PassiveBase, PassiveItem_EnableItem
    {
        public Librariansjournal() { }

        public void EnableItem()
        {
            List<string> list = new List<string>();
            // The out parameter replaces the new list with every scroll key. All of them are
            // marked identified, and then an uncurse scroll is given.
            GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Scroll ,out list);
            PlayData.TSavedata.IdentifyItems.AddRange(list);
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Scroll_Scroll_Uncurse));
            return;
        }
    }
    public class LostResearchJournal : PassiveBase, PassiveItem_EnableItem
    {
        public LostResearchJournal() { }

        public void EnableItem()
        {
            List<string> list = new List<string>();
            // Same pattern as the scroll journal: every potion key is marked identified, and then
            // a heal potion is given.
            GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Item_Potions, out list);
            PlayData.TSavedata.IdentifyItems.AddRange(list);
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Potions_Potion_heal));
            return;
        }
    }

    public class BrightShield : PassiveBase
    {
        public BrightShield() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        
        public override void FixedUpdate()
        {
            base.FixedUpdate();

            // Does nothing when no battle is running. An alive ally gets B_BrightShield while
            // Strength is true and IsGetStatActive is false, and the buff removes itself once
            // Strength turns false.
            if(BattleSystem.instance != null)
            {
                foreach (BattleChar ally in BattleSystem.instance.AllyTeam.AliveChars)
                {
                    if (!ally.Info.IsGetStatActive())
                    {
                        if (ally.GetStat.Strength)
                        {
                            if (!ally.BuffFind(GDEItemKeys.Buff_B_BrightShield))
                            {
                                ally.BuffAdd(GDEItemKeys.Buff_B_BrightShield, ally);
                            }
                        }
                    }
                }
            }
        }
    }
    public class Bookofmoon : PassiveBase, IP_BattleStart_Ones
    {
        bool sunmoon = false;

        public Bookofmoon() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void BattleStart(BattleSystem Ins)
        {
            // sunmoon is set when the save's passive items also include Bookofsun, which switches
            // the attached extension to the combined one.
            if(PlayData.TSavedata.Passive_Itembase.Find(a => a != null && a.itemkey == GDEItemKeys.Item_Passive_Bookofsun) != null)
            {
                sunmoon = true;
            }
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();

            // Each frame, the last hand card gets the moon extension if it lacks it. As cards
            // move, the old card's extension removes itself and the new last card receives one.
            if(BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Skills.Count != 0)
            {
                if(sunmoon == true)
                {
                    if(BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1].ExtendedFind_DataName(GDEItemKeys.SkillExtended_Bookofsunmoon_Ex) == null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Bookofsunmoon_Ex));
                    }
                }
                else
                {
                    if (BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1].ExtendedFind_DataName(GDEItemKeys.SkillExtended_Bookofmoon_Ex) == null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[BattleSystem.instance.AllyTeam.Skills.Count - 1].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Bookofmoon_Ex));

                    }
                }
                
            }
        }

    }
    public class Bookofsun : PassiveBase, IP_BattleStart_Ones
    {
        bool sunmoon = false;
        public Bookofsun() { }
        public override void Init()
        {
            base.Init();
            OnePassive = true;
        }
        public void BattleStart(BattleSystem Ins)
        {
            if (PlayData.TSavedata.Passive_Itembase.Find(a => a != null && a.itemkey == GDEItemKeys.Item_Passive_Bookofmoon) != null)
            {
                sunmoon = true;
            }
        }
        public override void FixedUpdate()
        {
            base.FixedUpdate();

            if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Skills.Count != 0)
            {
                // Mirrors Bookofmoon on index 0. With both books, each item adds the combined
                // extension to its own end, so the first and last cards can both carry it.
                if (sunmoon == true)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[0].ExtendedFind_DataName(GDEItemKeys.SkillExtended_Bookofsunmoon_Ex) == null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[0].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Bookofsunmoon_Ex));
                    }
                }
                else
                {
                    if (BattleSystem.instance.AllyTeam.Skills[0].ExtendedFind_DataName(GDEItemKeys.SkillExtended_Bookofsun_Ex) == null)
                    {
                        BattleSystem.instance.AllyTeam.Skills[0].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_Bookofsun_Ex));

                    }
                }

            }
        }
    }
}
#endregion
