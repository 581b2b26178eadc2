using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

/// <summary>
/// A battle card: the skill data (MySkill), the character who uses it (Master), the team whose
/// hand and decks hold it, and the extensions attached to it.
/// </summary>
public class Skill
{
    public GDESkillData MySkill;

    public BattleChar Master;

    public BattleTeam MyTeam;

    public List<Skill_Extended> AllExtendeds = new List<Skill_Extended>();

    // The card's button while it is in the hand.
    public SkillButton MyButton;

    // The basic-skill button while this is a character's basic skill.
    public BasicSkill BasicSkillButton;

    public bool BasicSkill;

    // Cost change on this card alone (added to the data cost).
    public int _AP;

    public int APChange;

    public int _Counting;

    public int AutoDelete;

    public bool Disposable;

    public bool isExcept;

    public bool FreeUse;

    public bool PlusHit;

    public bool CounterEnable;

    public bool TeamAttack;

    public bool IsNowCasting;

    // Used through BattleSystem.ForceAction (not played by the player).
    public bool ForceAction;

    public bool IsWaste;

    public bool NotChuck;

    public bool NotAvailable;

    public int UsedApNum;

    // Whatever a selection callback needs to carry back (e.g. the character that was hit).
    public object DelObj;

    // The skill whose choice opened this one.
    public Skill OriginalSelectSkill;

    public List<Skill> ChoiceSkillList = new List<Skill>();

    public Sprite Image_Basic;

    public Sprite Image_Button;

    public Sprite Image_Skill;

    public Sprite SkillExtendedImage;

    private bool _NotCount;

    private bool _BasicOption;

    public void Init(GDESkillData Data, BattleChar Char, BattleTeam Team, bool NotExtended = false)
    {
        MySkill = Data;
        Master = Char;
        MyTeam = Team;
        _Counting = Data.Counting;
        AutoDelete = Data.AutoDelete;
        Disposable = Data.Disposable;
        NotChuck = Data.NotChuck;
        Image_Skill = Data.Image_0;
        Image_Button = Data.Image_1;
        Image_Basic = Data.Image_2;
        if (NotExtended)
        {
            return;
        }
        // SkillExtended names the extensions' classes; SKillExtendedItem holds SkillExtended data entries.
        if (Data.SkillExtended != null)
        {
            foreach (string key in Data.SkillExtended)
            {
                if (!string.IsNullOrEmpty(key) && key != "null")
                {
                    ExtendedAdd(Skill_Extended.DataToExtendedC(key));
                }
            }
        }
        if (Data.SKillExtendedItem != null)
        {
            foreach (GDESkillExtendedData data in Data.SKillExtendedItem)
            {
                ExtendedAdd(Skill_Extended.DataToExtended(data));
            }
        }
    }

    /// <summary>
    /// A card made for the moment. NotExtended leaves out the extensions its data names; a Preview card is only
    /// shown and cannot be played.
    /// </summary>
    public static Skill TempSkill(string key, BattleChar Char = null, BattleTeam Team = null, bool NotExtended = false, bool Preview = false)
    {
        Skill skill = new Skill();
        skill.Init(new GDESkillData(key), Char, Team, NotExtended);
        skill.NotAvailable = Preview;
        return skill;
    }

    /// <summary>
    /// The cards of a character: one per skill in its data.
    /// </summary>
    public static List<Skill> CharToSkills(BattleChar Char, BattleTeam Team)
    {
        List<Skill> list = new List<Skill>();
        foreach (GDESkillData data in Char.Info.Skills)
        {
            Skill skill = new Skill();
            skill.Init(data, Char, Team);
            list.Add(skill);
        }
        return list;
    }

    /// <summary>
    /// True when the skill may appear (not locked, or unlocked in the save).
    /// </summary>
    public static bool GetLock(string key)
    {
        return SaveManager.IsUnlock(new GDESkillData(key));
    }

    /// <summary>
    /// A fresh card of the same skill: the data extensions are made anew; with AllExtended the
    /// ones added in battle are carried over too. Master replaces the user when given.
    /// </summary>
    public Skill CloneSkill(bool AllExtended = false, BattleChar NewMaster = null)
    {
        Skill skill = new Skill();
        skill.Init(MySkill, NewMaster != null ? NewMaster : Master, MyTeam);
        skill._AP = _AP;
        skill.APChange = APChange;
        skill._Counting = _Counting;
        skill._NotCount = _NotCount;
        skill._BasicOption = _BasicOption;
        skill.AutoDelete = AutoDelete;
        skill.Disposable = Disposable;
        skill.isExcept = isExcept;
        skill.FreeUse = FreeUse;
        skill.PlusHit = PlusHit;
        skill.CounterEnable = CounterEnable;
        skill.TeamAttack = TeamAttack;
        skill.IsWaste = IsWaste;
        skill.NotChuck = NotChuck;
        skill.BasicSkill = BasicSkill;
        skill.ChoiceSkillList.AddRange(ChoiceSkillList);
        skill.SkillExtendedImage = SkillExtendedImage;
        if (AllExtended)
        {
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (!FromData(extended))
                {
                    Skill_Extended copy = (Skill_Extended)System.Activator.CreateInstance(extended.GetType());
                    copy.Data = extended.Data;
                    copy.BattleExtended = extended.BattleExtended;
                    skill.ExtendedAdd(copy);
                }
            }
        }
        return skill;
    }

    // Whether Init made the extension from the skill's data (by its class name or its data entry).
    private bool FromData(Skill_Extended extended)
    {
        if (extended.Data != null)
        {
            return MySkill.SKillExtendedItem != null && MySkill.SKillExtendedItem.Exists((GDESkillExtendedData d) => d.Key == extended.Data.Key);
        }
        return MySkill.SkillExtended != null && MySkill.SkillExtended.Contains(extended.GetType().Name);
    }

    public Skill_Extended ExtendedAdd(Skill_Extended Extended)
    {
        if (Extended == null)
        {
            return null;
        }
        Extended.MySkill = this;
        if (Master != null)
        {
            Extended.MyChar = Master.Info;
        }
        AllExtendeds.Add(Extended);
        Extended.Init();
        return Extended;
    }

    public Skill_Extended ExtendedAdd(string key)
    {
        return ExtendedAdd(Skill_Extended.DataToExtended(key));
    }

    /// <summary>
    /// Adds an extension that stays on the card for the rest of the battle (it is carried over
    /// when the card is drawn again).
    /// </summary>
    public Skill_Extended ExtendedAdd_Battle(Skill_Extended Extended)
    {
        if (Extended == null)
        {
            return null;
        }
        Extended.BattleExtended = true;
        return ExtendedAdd(Extended);
    }

    /// <summary>
    /// The first extension of the given class (or data key); unless ExactType, one of a class derived from it too.
    /// </summary>
    public Skill_Extended ExtendedFind(string Name, bool ExactType = true)
    {
        foreach (Skill_Extended extended in AllExtendeds)
        {
            if (extended.isDestroy)
            {
                continue;
            }
            if (extended.Data != null && extended.Data.Key == Name)
            {
                return extended;
            }
            for (System.Type type = extended.GetType(); type != null; type = ExactType ? null : type.BaseType)
            {
                if (type.Name == Name)
                {
                    return extended;
                }
            }
        }
        return null;
    }

    public Skill_Extended ExtendedFind_DataName(string key)
    {
        foreach (Skill_Extended extended in AllExtendeds)
        {
            if (!extended.isDestroy && extended.Data != null && extended.Data.Key == key)
            {
                return extended;
            }
        }
        return null;
    }

    private int RawAP
    {
        get
        {
            int ap = MySkill.UseAp + _AP + APChange;
            foreach (Skill_Extended extended in AllExtendeds)
            {
                ap += extended.APChange;
            }
            return ap;
        }
    }

    // The card's cost; setting it makes the cost that value (through _AP).
    public int AP
    {
        get
        {
            int ap = RawAP;
            if (ap < 0)
            {
                ap = 0;
            }
            return ap;
        }
        set
        {
            _AP += value - RawAP;
        }
    }

    public int Counting
    {
        get
        {
            return _Counting;
        }
        set
        {
            _Counting = value;
        }
    }

    // Waiting in the cast queue for its count to run out.
    public bool IsNowCounting
    {
        get
        {
            return IsNowCasting && Counting >= 1;
        }
    }

    public bool NotCount
    {
        get
        {
            if (_NotCount || MySkill.NotCount)
            {
                return true;
            }
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.NotCount)
                {
                    return true;
                }
            }
            return false;
        }
        set
        {
            _NotCount = value;
        }
    }

    public bool BasicOption
    {
        get
        {
            if (_BasicOption)
            {
                return true;
            }
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.BasicOption)
                {
                    return true;
                }
            }
            return false;
        }
        set
        {
            _BasicOption = value;
        }
    }

    public bool IgnoreTaunt
    {
        get
        {
            if (MySkill.IgnoreTaunt)
            {
                return true;
            }
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.IgnoreTaunt)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public bool Track
    {
        get
        {
            if (MySkill.Track)
            {
                return true;
            }
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.Traking)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public bool IsDamage
    {
        get
        {
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.IsDamage)
                {
                    return true;
                }
            }
            return MySkill.Effect_Target != null && (MySkill.Effect_Target.DMG_Per >= 1 || MySkill.Effect_Target.DMG_Base >= 1);
        }
    }

    public bool IsHeal
    {
        get
        {
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.IsHeal)
                {
                    return true;
                }
            }
            return MySkill.HealSkill || (MySkill.Effect_Target != null && (MySkill.Effect_Target.HEAL_Per >= 1 || MySkill.Effect_Target.HEAL_Base >= 1));
        }
    }

    // A skill aimed at one character (not all, not a card, not itself).
    public bool IsTargetSkill
    {
        get
        {
            string key = MySkill.Target.Key;
            return key == GDEItemKeys.s_targettype_enemy || key == GDEItemKeys.s_targettype_ally || key == GDEItemKeys.s_targettype_enemy_PlusRandom || key == GDEItemKeys.s_targettype_otherally || key == GDEItemKeys.s_targettype_all_onetarget || key == GDEItemKeys.s_targettype_deathally;
        }
    }

    public bool TargetChainHeal
    {
        get
        {
            return MySkill.Effect_Target != null && MySkill.Effect_Target.ChainHeal;
        }
    }

    public bool TargetForceHeal
    {
        get
        {
            foreach (Skill_Extended extended in AllExtendeds)
            {
                if (extended.SkillBasePlus.TargetForceHeal)
                {
                    return true;
                }
            }
            return MySkill.Effect_Target != null && MySkill.Effect_Target.ForceHeal;
        }
    }

    public Stat PlusSkillStat
    {
        get
        {
            Stat stat = new Stat();
            foreach (Skill_Extended extended in AllExtendeds)
            {
                stat = stat + extended.PlusSkillStat;
            }
            return stat;
        }
    }

    public PerStat PlusSkillPerStat
    {
        get
        {
            PerStat stat = new PerStat();
            foreach (Skill_Extended extended in AllExtendeds)
            {
                stat = stat + extended.PlusSkillPerStat;
            }
            return stat;
        }
    }

    public SkillBaseStat PlusSkillBaseStat
    {
        get
        {
            SkillBaseStat stat = new SkillBaseStat();
            foreach (Skill_Extended extended in AllExtendeds)
            {
                stat.Target_BaseDMG += extended.SkillBasePlus.Target_BaseDMG;
                stat.Target_BaseHeal += extended.SkillBasePlus.Target_BaseHeal;
                stat.TargetForceHeal |= extended.SkillBasePlus.TargetForceHeal;
            }
            return stat;
        }
    }

    private Stat MasterStat
    {
        get
        {
            if (Master == null)
            {
                return new Stat();
            }
            return Master.GetStat;
        }
    }

    // Damage from the user's attack and the data alone.
    public int TargetDamageOriginal
    {
        get
        {
            if (MySkill.Effect_Target == null)
            {
                return 0;
            }
            return BattleChar.CalculationResult(MasterStat.atk, MySkill.Effect_Target.DMG_Per, MySkill.Effect_Target.DMG_Base);
        }
    }

    public int TargetDamage
    {
        get
        {
            if (MySkill.Effect_Target == null)
            {
                return 0;
            }
            return BattleChar.CalculationResult(MasterStat.atk, MySkill.Effect_Target.DMG_Per + PlusSkillPerStat.Damage, MySkill.Effect_Target.DMG_Base + PlusSkillBaseStat.Target_BaseDMG);
        }
    }

    // Damage shown in tooltips: the dealt damage plus the preview-only bonus.
    public int TargetDamageView
    {
        get
        {
            int dmg = TargetDamage;
            foreach (Skill_Extended extended in AllExtendeds)
            {
                dmg += extended.SkillBasePlusPreview.Target_BaseDMG;
            }
            return dmg;
        }
    }

    public int TargetHealOriginal
    {
        get
        {
            if (MySkill.Effect_Target == null)
            {
                return 0;
            }
            return BattleChar.CalculationResult(MasterStat.reg, MySkill.Effect_Target.HEAL_Per, MySkill.Effect_Target.HEAL_Base);
        }
    }

    public int TargetHeal
    {
        get
        {
            if (MySkill.Effect_Target == null)
            {
                return 0;
            }
            return BattleChar.CalculationResult(MasterStat.reg, MySkill.Effect_Target.HEAL_Per + PlusSkillPerStat.Heal, MySkill.Effect_Target.HEAL_Base + PlusSkillBaseStat.Target_BaseHeal);
        }
    }

    /// <summary>
    /// Takes the card out of the hand. A used or discarded card goes to the used deck, unless it
    /// is excepted (leaves the cycle) or a used disposable card.
    /// </summary>
    public void DeleteData(bool use)
    {
        if (MyTeam == null)
        {
            return;
        }
        bool inHand = MyTeam.Skills.Remove(this);
        if (!inHand)
        {
            return;
        }
        if (isExcept || (use && Disposable))
        {
            return;
        }
        MyTeam.Skills_UsedDeck.Add(this);
    }

    /// <summary>
    /// Removes the card from the hand and its button, with no discard effects. Unless No_Regen,
    /// the team draws a card in its place.
    /// </summary>
    public void Delete(bool No_Regen = false)
    {
        bool inHand = MyTeam != null && MyTeam.Skills.Contains(this);
        DeleteData(false);
        if (MyButton != null && MyButton.transform.parent != null)
        {
            MyButton.AlreadyWasted = true;
            MyButton.Remove();
        }
        MyButton = null;
        foreach (Skill_Extended extended in AllExtendeds.ToArray())
        {
            extended.SkillParticleOff();
        }
        if (inHand && !No_Regen && BattleSystem.instance != null)
        {
            MyTeam.Draw();
        }
    }

    /// <summary>
    /// Takes the card out of the battle for good.
    /// </summary>
    public void Except()
    {
        isExcept = true;
        Delete(true);
    }

    /// <summary>
    /// Counts down a self-deleting card at the turn's end; true when it left the hand.
    /// </summary>
    public bool DeleteCheck()
    {
        if (AutoDelete >= 1)
        {
            AutoDelete--;
            if (AutoDelete == 0)
            {
                isExcept = true;
                Delete(true);
                return true;
            }
        }
        return false;
    }
}
