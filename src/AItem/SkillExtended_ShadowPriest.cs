/*
 * Gives the party a thurible item once, then on every player turn puts a marker buff on each enemy
 * that lacks one, and turns enemy deaths into thurible charges. Several skills and buffs find that
 * same thurible in the party inventory and keep it in a lazily filled field. They then either
 * spend its ChargeNow (extra debuffs, one follow-up attack per charge) or add to it (popups, card
 * draw). The thurible's heal is 5 plus 35 percent of the ShadowPriest character's attack, both as
 * an inventory item and as a battle skill. The remaining classes are stat debuffs,
 * damage-over-time stacks that jump to a teammate when their holder dies, and an enemy link that
 * mirrors damage taken by allies.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using UnityEngine.EventSystems;
using System.Collections;
using I2.Loc;

public class P_ShadowPriest : Passive_Char, IP_LevelUp , IP_PlayerTurn
{
    /// <summary>
    /// Set once the thurible has been given, so later level-ups grant nothing more.
    /// </summary>
    public bool ItemTake;
    public void LevelUp()
    {
        // The reward is not given inline; it runs as a coroutine through FieldSystem.DelayInput.
        FieldSystem.DelayInput(Delay());
    }
    public void Turn()
    {
        foreach(BattleEnemy Enemy in BattleSystem.instance.EnemyList)
        {
            // The BuffFind check keeps the turn hook from stacking a second marker on enemies that
            // already carry one.
            if (!Enemy.BuffFind(GDEItemKeys.Buff_B_ShadowPriest_P))
            {
                Enemy.BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_P, BChar, true, 0);
            }
        }
    }

    public IEnumerator Delay()
    {
        if (!ItemTake)
        {
            ItemTake = true;
            InventoryManager.Reward(ItemBase.GetItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible));
        }
        yield return null;
    }
}
public class B_ShadowPriest_P_0 : Buff, IP_Dead
{
    /// <summary>
    /// Cached thurible; stays null until the item is found in the party inventory.
    /// </summary>
    private Item_Active _MainThurible;
    public Item_Active MainThurible
    {
        get
        {
            // Only a non-null result is cached, so while the item is absent the lookup is repeated
            // on every access and returns null.
            if (_MainThurible == null)
            {
                if (PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) != null)
                {
                    _MainThurible = PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) as Item_Active;
                }
            }
            return _MainThurible;
        }
    }
    public void Dead()
    {
        // Usestate_L is the character that applied this buff; without one the death is not
        // counted.
        if (Usestate_L != null)
        {
            // The applier's Buff_B_ShadowPriest_P_0 stack works as a death counter. Below 2 stacks
            // one is added, and at 2 or more it is removed and one charge is granted. If each add
            // raises the stack by one, the third, sixth and ninth deaths each give a charge.
            if (Usestate_L.BuffFind(GDEItemKeys.Buff_B_ShadowPriest_P_0) && Usestate_L.BuffReturn(GDEItemKeys.Buff_B_ShadowPriest_P_0).StackNum >= 2)
            {
                Usestate_L.BuffRemove(GDEItemKeys.Buff_B_ShadowPriest_P_0);
                // With no thurible in the inventory, the counter is still reset and no charge is
                // given.
                if (MainThurible != null)
                {
                    // The "Charge" popup appears at the dying character: at GetPos for allies and
                    // at GetTopPos for enemies.
                    GameObject Go = Misc.UIInst(BChar.BattleInfo.EffectView);
                    if (BChar.Info.Ally)
                    {
                        Go.transform.position = BChar.GetPos();
                    }
                    else
                    {
                        Go.transform.position = BChar.GetTopPos();
                    }
                    Go.GetComponent<EffectView>().TextOut(BChar.Info.Ally, ScriptLocalization.CharText_ShadowPriest.Charge);
                    MainThurible.ChargeNow++;
                }
            }
            else
            {
                Usestate_L.BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_P_0, Usestate_L, false, 0);
            }
        }
    }
}
namespace AItem
{
    public class ShadowPriest_Thurible : UseitemBase
    {
        Character Maincharacter;
        /// <summary>
        /// In battle, the heal shown comes from the ShadowPriest on the ally team. When it is
        /// alive, battle stats (GetStat) are used, and when it is dead, base stats (Info.get_stat).
        /// Outside battle it comes from the saved party, and without a ShadowPriest the text shows
        /// a flat 5.
        /// </summary>
        public override string DescExtended(string desc)
        {
            if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam != null)
            {
                BattleChar BC = null;
                // No break, so if several allies share the key the last one wins.
                foreach (BattleChar Char in BattleSystem.instance.AllyTeam.Chars)
                {
                    if (Char.Info.KeyData == GDEItemKeys.Character_ShadowPriest)
                    {
                        BC = Char;
                    }
                }
                if (BC != null)
                {
                    if (BC.IsDead)
                    {
                        // Example, assuming PerToNum returns that percent of the value: attack 20
                        // gives 5 + 7 = 12.
                        return desc.Replace("&a", (5 + (int)Misc.PerToNum(BC.Info.get_stat.atk, 35)).ToString());
                    }
                    else
                    {
                        return desc.Replace("&a", (5 + (int)Misc.PerToNum(BC.GetStat.atk, 35)).ToString());
                    }
                }
                else
                {
                    return desc.Replace("&a", 5.ToString());
                }
            }
            else
            {
                // Outside battle there is no BattleChar, so the Character from save data fills
                // Maincharacter instead.
                CharInput();
                if (Maincharacter != null)
                {
                    return desc.Replace("&a", (5 + (int)Misc.PerToNum(Maincharacter.get_stat.atk, 35)).ToString());
                }
                else
                {
                    return desc.Replace("&a", 5.ToString());
                }
            }
        }
        /// <summary>
        /// Keeps the last party member with the ShadowPriest key. Once set, the field is never
        /// refreshed; while it is null, each call searches again.
        /// </summary>
        public void CharInput()
        {
            if (Maincharacter == null)
            {
                foreach (Character Char in PlayData.TSavedata.Party)
                {
                    if (Char.KeyData == GDEItemKeys.Character_ShadowPriest)
                    {
                        Maincharacter = Char;
                    }
                }
            }
        }
        /// <summary>
        /// Heals the chosen character by the same 5 plus 35 percent of attack formula the
        /// description shows, then hands over to base.Use.
        /// </summary>
        public override void Use(Character CharInfo)
        {
            CharInput();
            if (Maincharacter != null)
            {
                CharInfo.HealHP(5 + (int)Misc.PerToNum(Maincharacter.get_stat.atk, 35), false);
            }
            else
            {
                CharInfo.HealHP(5, false);
            }
            base.Use(CharInfo);
        }
    }
}
public class SkillExtended_ShadowPriest_Thurible : Skill_Extended
{
    BattleChar Maincharacter;
    public int HealNum;
    /// <summary>
    /// HealNum is 0 until Init has run, so the text reads 0 before then.
    /// </summary>
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", HealNum.ToString());
    }

    public override void Init()
    {
        if (Maincharacter == null)
        {
            // Needs a running battle, since BattleSystem.instance is used without a null check.
            foreach (BattleChar Char in BattleSystem.instance.AllyTeam.Chars)
            {
                if (Char.Info.KeyData == GDEItemKeys.Character_ShadowPriest)
                {
                    Maincharacter = Char;
                }
            }
        }
        if (Maincharacter != null)
        {
            if (Maincharacter.IsDead)
            {
                // Both branches use Info.get_stat, so unlike the item text this heal ignores battle
                // stat changes.
                HealNum = 5 + (int)Misc.PerToNum(Maincharacter.Info.get_stat.atk, 35);
            }
            else
            {
                HealNum = 5 + (int)Misc.PerToNum(Maincharacter.Info.get_stat.atk, 35);
            }
        }
        else
        {
            HealNum = 5;
        }
        // Marks the skill as a heal and makes the computed amount its base heal on the target.
        IsHeal = true;
        SkillBasePlus.Target_BaseHeal = HealNum;
    }
}
public class SkillExtended_ShadowPriest : Skill_Extended
{
    private Item_Active _MainThurible;
    /// <summary>
    /// Same lazy inventory lookup as the marker buff: null results are not cached, so the search
    /// repeats until the thurible exists.
    /// </summary>
    public Item_Active MainThurible
    {
        get
        {
            if (_MainThurible == null)
            {
                if (PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) != null)
                {
                    _MainThurible = PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) as Item_Active;
                }
            }
            return _MainThurible;
        }
    }
}

public class SkillExtended_ShadowPriest_0 : SkillExtended_ShadowPriest
{
    public override void Special_PointerEnter(BattleChar Char)
    {
        base.Special_PointerEnter(Char);
        // The committed base damage is zeroed on hover. A bonus appears only in the preview, and
        // only for enemies at or below half max HP. Example: maxhp 101 divides to 50, so HP 50
        // qualifies and HP 51 does not.
        SkillBasePlus.Target_BaseDMG = 0;
        if (!Char.Info.Ally)
        {
            if (Char.HP <= Char.GetStat.maxhp / 2)
            {
                SkillBasePlusPreview.Target_BaseDMG = (int)Misc.PerToNum(BChar.GetStat.atk, 85);
            }
        }
    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)Misc.PerToNum(BChar.GetStat.atk, 85)).ToString());
    }

    public override void Init()
    {

        // Both base values are cleared so that the leftovers of the last use, which depend on the
        // last target, do not carry into a new copy or hand.
        SkillBasePlus.Target_BaseHeal = 0;
        SkillBasePlus.Target_BaseDMG = 0;
        base.Init();
    }

    public override void HandInit()
    {
        SkillBasePlus.Target_BaseHeal = 0;
        SkillBasePlus.Target_BaseDMG = 0;
    }
    /// <summary>
    /// The effect is chosen by the first target. On an ally the skill heals, and the heal gets the
    /// bonus only at or below half HP. On an enemy the skill deals damage, with the 85 percent
    /// attack bonus only at or below half HP.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        SkillBasePlus.Target_BaseHeal = 0;
        SkillBasePlus.Target_BaseDMG = 0;
        IsDamage = false;
        IsHeal = false;
        // The base values were zeroed before this call and before TargetDamage is read below, so
        // the heal uses the skill's damage without any earlier bonus.
        base.SkillUseSingle(SkillD, Targets);
        bool Hp = false;
        if (Targets[0].HP <= Targets[0].GetStat.maxhp / 2)
        {
            Hp = true;
        }
        if (Targets[0].Info.Ally)
        {
            IsHeal = true;
            if (Hp)
            {
                SkillBasePlus.Target_BaseHeal = (int)Misc.PerToNum(BChar.GetStat.atk, 85) + MySkill.TargetDamage;
            }
            else
            {
                SkillBasePlus.Target_BaseHeal = MySkill.TargetDamage;
            }
            // The large negative base damage is set after the heal has already copied
            // TargetDamage.
            SkillBasePlus.Target_BaseDMG = -9999;
        }
        else
        {
            IsDamage = true;
            if (Hp)
            {
                SkillBasePlus.Target_BaseDMG = (int)Misc.PerToNum(BChar.GetStat.atk, 85);
            }
        }
    }
}
public class B_ShadowPriest_1_T : Buff, IP_Dead
{
    /// <summary>
    /// On the holder's death each stack moves to a random living teammate other than the holder,
    /// keeping that stack's remaining time. Several stacks can land on the same teammate.
    /// </summary>
    public void Dead()
    {
        List<BattleChar> AliveChar = new List<BattleChar>();
        AliveChar.AddRange(BChar.MyTeam.AliveChars);
        AliveChar.Remove(BChar);
        BattleChar Target = AliveChar.Random();
        if (AliveChar.Count == 0)
        {
            return;
        }
        for (int i = 0; i < StackNum; i++)
        {
            AliveChar.Random().BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_1_T, Usestate_L, false, 500, false, StackInfo[i].RemainTime);
        }
    }
}
public class B_ShadowPriest_0_T_0 : Buff
{
    public override void Init()
    {
        base.Init();
        // Each stack lowers RES_DOT by 12, so 3 stacks give -36.
        PlusStat.RES_DOT = -12 * StackNum;
    }
}
public class B_ShadowPriest_0_T_1 : Buff
{
    public override void Init()
    {
        base.Init();
        // Mirror of the previous buff: each stack raises RES_DOT by 12.
        PlusStat.RES_DOT = 12 * StackNum;
    }
}
public class SkillExtended_ShadowPriest_1 : SkillExtended_ShadowPriest
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    /// <summary>
    /// On a kill, the killed target's living teammates, minus the target, are the candidates. One
    /// of them is picked once, and it gets one Buff_B_ShadowPriest_1_T for each matching entry in
    /// the skill's target buffs.
    /// </summary>
    public override void SkillKill(SkillParticle SP)
    {
        List<BattleChar> AliveChar = new List<BattleChar>();
        AliveChar.AddRange(SP.TargetChar[0].MyTeam.AliveChars);
        AliveChar.Remove(SP.TargetChar[0]);
        // With no other living ally there is no target, so nothing is added.
        if (AliveChar.Count == 0)
        {
            return;
        }
        BattleChar Target = AliveChar.Random();
        for(int i = 0; i < SP.SkillData.MySkill.Effect_Target.Buffs.Count; i++)
        {
            if(SP.SkillData.MySkill.Effect_Target.Buffs[i].Key == GDEItemKeys.Buff_B_ShadowPriest_1_T)
            {
                Buff B = Target.BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_1_T, BChar, false, 0);
            }
        }
    }

    /// <summary>
    /// A charge, when available, is spent to add one extra Buff_B_ShadowPriest_1_T to TargetBuff
    /// for this use.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (MainThurible != null && MainThurible.ChargeNow >= 1)
        {
            MainThurible.ChargeNow--;
            BuffTag Tag = new BuffTag();
            Tag.BuffData = new GDEBuffData(GDEItemKeys.Buff_B_ShadowPriest_1_T);
            Tag.User = BChar;
            TargetBuff.Add(Tag);
        }
        // Every other enemy with the same taunt state as the first target is appended to Targets.
        // A taunting first target pulls in all other taunters, and otherwise all non-taunting
        // enemies.
        if(Targets[0] is BattleEnemy)
        {
            if (((BattleEnemy)Targets[0]).istaunt)
            {
                foreach (BattleEnemy Target in BattleSystem.instance.EnemyList)
                {
                    if (Target != Targets[0] && Target.istaunt)
                    {
                        Targets.Add(Target);
                    }
                }
            }
            else
            {
                foreach (BattleEnemy Target in BattleSystem.instance.EnemyList)
                {
                    if (Target != Targets[0] && !Target.istaunt)
                    {
                        Targets.Add(Target);
                    }
                }
            }
        }
    }
}
public class SkillExtended_ShadowPriest_2 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        SkillBasePlus.Target_BaseDMG = 0;
    }
    /// <summary>
    /// The preview adds up DotDMGView over every buff on the caster and on the hovered character,
    /// and uses that sum as the whole base damage.
    /// </summary>
    public override void Special_PointerEnter(BattleChar Char)
    {
        base.Special_PointerEnter(Char);
        SkillBasePlusPreview.Target_BaseDMG = 0;
        int Num = 0;
        foreach (Buff B in BChar.Buffs)
        {
            Num += B.DotDMGView();
        }
        foreach (Buff B in Char.Buffs)
        {
            Num += B.DotDMGView();
        }
        SkillBasePlusPreview.Target_BaseDMG = Num;
    }
    /// <summary>
    /// Same sum as the preview, computed after base.SkillUseSingle against the first target and
    /// written as the base damage of the hit.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        int Num = 0;
        foreach (Buff B in BChar.Buffs)
        {
            Num += B.DotDMGView();
        }
        foreach (Buff B in Targets[0].Buffs)
        {
            Num += B.DotDMGView();
        }
        SkillBasePlus.Target_BaseDMG = Num;
    }
}
public class B_ShadowPriest_3_T : Buff
{
    public override void Init()
    {
        // The barrier grows by 140 percent of the applier's attack. Because it uses +=, reapplying
        // adds to any barrier still left.
        PlusStat.RES_DOT = 33;
        BarrierHP += (int)Misc.PerToNum(Usestate_L.GetStat.atk, 140);
        base.Init();
    }
    /// <summary>
    /// When the buff ends by turn count, whatever BarrierHP remains is dealt as damage to every
    /// living member of the enemy team, with the holder as the attacker.
    /// </summary>
    public override void DestroyByTurn()
    {
        base.DestroyByTurn();

        foreach (BattleChar BC in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            BC.Damage(BChar, BarrierHP);
        }
    }
}
public class B_ShadowPriest_4_T : Buff, IP_Hit
{
    int Num = 2; 
    public override string DescExtended()
    {
        return base.DescExtended().Replace("&a", Num.ToString());
    }
    /// <summary>
    /// Only hits with nonzero damage count. The first two of them each add a
    /// Buff_B_ShadowPriest_1_T to the holder from the applier, and later hits add nothing.
    /// </summary>
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (Dmg != 0)
        {
            if (Num > 0)
            {
                Num--;
                BChar.BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_1_T, Usestate_L);
            }
        }
    }
    public override void Init()
    {
        base.Init();
        // Reapplying resets the counter, so a refreshed buff allows two more triggers.
        Num = 2;
        PlusStat.DMGTaken = 25;
        PlusStat.dod = -15;
        PlusStat.RES_DOT = -33;
    }
}
public class SkillExtended_ShadowPriest_5 : Skill_Extended
{
    /// <summary>
    /// The pool holds every skill that has an owner, is not disposable, NoDrop or locked, and is
    /// not a LucySkill or default skill. The owning character must also be unlocked, either because
    /// it has no lock or because the save's unlock list contains it.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<GDESkillData> Skills = new List<GDESkillData>();
        foreach (GDESkillData Data in PlayData.ALLSKILLLIST)
        {
            if (!Data.Disposable && Data.User != string.Empty && Data.Category.Key != GDEItemKeys.SkillCategory_LucySkill && Data.Category.Key != GDEItemKeys.SkillCategory_DefultSkill && !Data.NoDrop && !Data.Lock)
            {
                GDECharacterData Char = new GDECharacterData(Data.User);
                if (Char != null)
                {
                    if (!Char.Lock)
                    {
                        Skills.Add(Data);
                    }
                    else
                    {
                        if(SaveManager.IsUnlock(Data.User, SaveManager.NowData.unlockList.UnlockCharacter))
                            Skills.Add(Data);
                    }
                }     
            }
        }

        List<Skill> CreateSkills = new List<Skill>();
        // Four distinct skills are drawn, because each pick is removed from the pool. Each pick
        // becomes a temporary copy marked isExcept, and those that heal get the ShadowPriest_Ex_5
        // extension.
        for (int i = 0; i < 4; i++)
        {
            GDESkillData Data = Skills.Random();
            Skills.Remove(Data);
            Skill skill = Skill.TempSkill(Data.Key, BChar, BChar.MyTeam);
            skill.isExcept = true;
            CreateSkills.Add(skill);
            if(skill.TargetHeal >= 1)
            {
                skill.ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_ShadowPriest_Ex_5));
            }
        }
        // The pick is queued on EffectDelays; Del then passes the chosen copy to its master's
        // MyTeam.Add.
        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(CreateSkills, Del, ScriptLocalization.System_SkillSelect.CreateSkill, false, true, true));
    }
    public void Del(SkillButton Mybutton)
    {
        Mybutton.Myskill.Master.MyTeam.Add(Mybutton.Myskill, true);
    }
}

public class SkillExtended_ShadowPriest_5_0 : Skill_Extended
{
    public override string ExtendedDes()
    {
        return base.ExtendedDes().Replace("&a", SkillBasePlus.Target_BaseHeal.ToString());
    }

    public override void Init()
    {
        base.Init();
        // The added base heal is a third of HEAL_Per percent of attack, truncated. Example, if
        // PerToNum gives a percent: attack 30 with HEAL_Per 100 gives 10.
        SkillBasePlus.Target_BaseHeal = (int)(Misc.PerToNum(BChar.GetStat.atk, MySkill.MySkill.Effect_Target.HEAL_Per) / 3);
    }
}
public class SkillExtended_ShadowPriest_6 : SkillExtended_ShadowPriest
{
    /// <summary>
    /// Same handoff as skill 1: on a kill, matching target buffs are placed on one random surviving
    /// teammate of the killed character.
    /// </summary>
    public override void SkillKill(SkillParticle SP)
    {
        List<BattleChar> AliveChar = new List<BattleChar>();
        AliveChar.AddRange(SP.TargetChar[0].MyTeam.AliveChars);
        AliveChar.Remove(SP.TargetChar[0]);
        if (AliveChar.Count == 0)
        {
            return;
        }
        BattleChar Target = AliveChar.Random();

        for (int i = 0; i < SP.SkillData.MySkill.Effect_Target.Buffs.Count; i++)
        {
            if (SP.SkillData.MySkill.Effect_Target.Buffs[i].Key == GDEItemKeys.Buff_B_ShadowPriest_1_T)
            {
                Buff B = Target.BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_1_T, BChar, false, 0);
            }
        }
    }
}
public class B_SnowGiant_1 : Buff
{
    public override void Init()
    {
        base.Init();
        // Per stack: RES_CC -15 and crit -5, so 2 stacks give -30 and -10.
        PlusStat.RES_CC = -15 * StackNum;
        PlusStat.cri = -5 * StackNum;
    }
}
public class B_ShadowPriest_7_T : Buff
{
    public override string DescExtended()
    {
        // The percent shown is 43 plus twice the applier's attack, the same value the linked
        // damage uses.
        return base.DescExtended().Replace("&a", ((int)(43 + Usestate_F.GetStat.atk * 2)).ToString());
    }
    public override void Init()
    {
        base.Init();
        // Except in view copies, applying this removes the same buff from any other living enemy,
        // so only one enemy holds the link.
        if (!View)
        {
            BattleChar BC = BattleSystem.instance.EnemyTeam.AliveChars.Find(a => a.BuffFind(GDEItemKeys.Buff_B_ShadowPriest_7_T) && a.BuffReturn(GDEItemKeys.Buff_B_ShadowPriest_7_T) != this);
            if(BC != null)
            {
                BC.BuffRemove(GDEItemKeys.Buff_B_ShadowPriest_7_T, false);
            }
        }
    }

    /// <summary>
    /// Every frame, each living ally that lacks the link buff gets one that points back to this
    /// buff, so allies who join later are also covered.
    /// </summary>
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars.Count; i++)
        {
            if (!BattleSystem.instance.AllyTeam.AliveChars[i].BuffFind(GDEItemKeys.Buff_B_ShadowPriest_7_S, false))
            {
                B_ShadowPriest_7_S B = BattleSystem.instance.AllyTeam.AliveChars[i].BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_7_S, Usestate_F, false, 0) as B_ShadowPriest_7_S;
                B.Target = this;
            }
        }
    }
}
public class B_ShadowPriest_7_S : Buff, IP_DamageTake
{
    public B_ShadowPriest_7_T Target;
    /// <summary>
    /// While the linked enemy lives, damage to the holder is copied to it at (43 + 2 × attack)
    /// percent. Example: attack 10 and 100 damage give 63. Phoenix holders are skipped. Damage from
    /// the holder's own side and from the other side is passed with different flags.
    /// </summary>
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        if (!Target.BChar.IsDead && BChar.Info.KeyData != GDEItemKeys.Character_Phoenix)
        {
            float Stat = 43 + Target.Usestate_F.GetStat.atk * 2;

            if (BChar.Info.Ally == User.Info.Ally)
            {
                Target.BChar.Damage(Target.Usestate_F, (int)Misc.PerToNum(Dmg, Stat), true, true, false);
            }
            else
            {
                Target.BChar.Damage(Target.Usestate_F, (int)Misc.PerToNum(Dmg, Stat), false, true, true);
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // The link buff removes itself once its enemy buff is gone, that enemy is dead, or no
        // target was set.
        if (Target == null || Target.BChar == null || Target.BChar.IsDead || !Target.BChar.BuffFind(GDEItemKeys.Buff_B_ShadowPriest_7_T, false))
        {
            SelfDestroy();
        }
    }

    public override void Init()
    {
        base.Init();
    }
}
public class B_ShadowPriest_8_T : Buff
{
    private Item_Active _MainThurible;
    public Item_Active MainThurible
    {
        get
        {
            if (_MainThurible == null)
            {
                if (PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) != null)
                {
                    _MainThurible = PartyInventory.InvenM.ReturnItem(GDEItemKeys.Item_Active_ShadowPriest_Thurible) as Item_Active;
                }
            }
            return _MainThurible;
        }
    }
    /// <summary>
    /// Whenever this buff is removed, the thurible gains a charge and a "Charge" popup appears at
    /// the holder.
    /// </summary>
    public override void SelfdestroyPlus()
    {
        if (MainThurible != null)
        {
            GameObject Go = Misc.UIInst(BChar.BattleInfo.EffectView);
            if (BChar.Info.Ally)
            {
                Go.transform.position = BChar.GetPos();
            }
            else
            {
                Go.transform.position = BChar.GetTopPos();
            }
            Go.GetComponent<EffectView>().TextOut(BChar.Info.Ally, ScriptLocalization.CharText_ShadowPriest.Charge);
            MainThurible.ChargeNow++;
        }
    }
}
public class S_ShadowPriest_9 : SkillExtended_ShadowPriest
{
    public override string DescExtended(string desc)
    {
        // The number shown is the damage of one follow-up hit, from S_ShadowPriest_9_0's DMG_Per
        // applied to attack.
        return base.DescExtended(desc).Replace("&a", ((int)Misc.PerToNum(BChar.GetStat.atk, new GDESkillData(GDEItemKeys.Skill_S_ShadowPriest_9_0).Effect_Target.DMG_Per)).ToString());
    }
    /// <summary>
    /// All charges are spent at once: ChargeNow is zeroed and one delayed attack is queued per
    /// charge. Without a thurible nothing happens.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (MainThurible == null)
        {
            return;
        }
        int Num = MainThurible.ChargeNow;
        MainThurible.ChargeNow = 0;
        for(int i = 0; i < Num; i++)
        {
            BattleSystem.DelayInputAfter(Attack(Targets[0]));
        }
    }
    /// <summary>
    /// Each attack waits 0.2 seconds of real time, then fires a free extra-hit copy of
    /// S_ShadowPriest_9_0. If the first target has died, a random enemy is hit instead, and with no
    /// enemies the attack is skipped.
    /// </summary>
    public IEnumerator Attack(BattleChar Target)
    {
        yield return new WaitForSecondsRealtime(0.2f);
        Skill Temp = Skill.TempSkill(GDEItemKeys.Skill_S_ShadowPriest_9_0, BChar, BChar.MyTeam);
        Temp.PlusHit = true;
        Temp.FreeUse = true;

        if (!Target.IsDead)
        {
            BChar.ParticleOut(Temp, Target);
        }
        else
        {
            if(BattleSystem.instance.EnemyList.Count != 0)
                BChar.ParticleOut(Temp, BattleSystem.instance.EnemyList.Random());
        }
    }
}
public class S_ShadowPriest_10_LucyDraw : SkillExtended_ShadowPriest
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        if (MainThurible != null)
        {
            bool Full = false;
            // A full thurible gives 3 cards. Otherwise the skill adds a charge, shows the popup on
            // the first ShadowPriest ally, and draws 2. Without a thurible it only draws 2.
            if(MainThurible.ChargeNow == MainThurible.ChargeMax)
            {
                Full = true;
            }
            if (Full)
            {
                BattleSystem.instance.AllyTeam.Draw(3);
            }
            else
            {
                for(int i = 0; i < BattleSystem.instance.AllyList.Count; i++)
                {
                    if(BattleSystem.instance.AllyList[i].Info.KeyData == GDEItemKeys.Character_ShadowPriest)
                    {
                        GameObject Go = Misc.UIInst(BattleSystem.instance.AllyList[i].BattleInfo.EffectView);
                        if (BattleSystem.instance.AllyList[i].Info.Ally)
                        {
                            Go.transform.position = BattleSystem.instance.AllyList[i].GetPos();
                        }
                        else
                        {
                            Go.transform.position = BattleSystem.instance.AllyList[i].GetTopPos();
                        }
                        Go.GetComponent<EffectView>().TextOut(BattleSystem.instance.AllyList[i].Info.Ally, ScriptLocalization.CharText_ShadowPriest.Charge);
                        break;
                    }
                }
                MainThurible.ChargeNow++;
                BattleSystem.instance.AllyTeam.Draw(2);
            }
        }
        else
        {
            BattleSystem.instance.AllyTeam.Draw(2);
        }
    }
}
public class B_ShadowPriest_11_T : Buff, IP_Dead
{
    /// <summary>
    /// Flat penalties for the holder: 10 more damage taken, 15 less DOT resistance, and 5 less
    /// dodge and crit.
    /// </summary>
    public override void Init()
    {
        base.Init();
        PlusStat.DMGTaken = 10;
        PlusStat.RES_DOT = -15;
        PlusStat.dod = -5;
        PlusStat.cri = -5;
    }
    /// <summary>
    /// On death the stacks spread the same way as Buff_B_ShadowPriest_1_T, one random surviving
    /// teammate per stack, each stack keeping its remaining time.
    /// </summary>
    public void Dead()
    {
        List<BattleChar> AliveChar = new List<BattleChar>();
        AliveChar.AddRange(BChar.MyTeam.AliveChars);
        AliveChar.Remove(BChar);
        BattleChar Target = AliveChar.Random();
        if (AliveChar.Count == 0)
        {
            return;
        }
        for (int i = 0; i < StackNum; i++)
        {
            AliveChar.Random().BuffAdd(GDEItemKeys.Buff_B_ShadowPriest_11_T, Usestate_L, false, 500, false, StackInfo[i].RemainTime);
        }
    }
}
