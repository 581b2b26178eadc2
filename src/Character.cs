/*
 * Holds one ally's or enemy's data (base stats, level, HP, skills, equipment slots and passive)
 * and works out its effective stats from them. Set_AllyData or Set_EnemyData fills OriginStat and
 * the skills. get_stat then adds level growth, relics, HopeModeLevel bonuses, equipment, the
 * passive and buffs, clamps the total with StatC and caches it for a few frames. GetBattleChar
 * finds this record's BattleChar in the running battle and caches the match, and BattleInit clears
 * that cache. SavePassing_Save and SavePassing_Load carry skills, level, stats, HP, passive and
 * equipment from one Character to another through a SaveCharData.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Botanist;
using GameDataEditor;
using UnityEngine;
using Random = UnityEngine.Random;

public class Character
{
    public Stat OriginStat;
    /// <summary>
    /// Indexes SoulStoneNum by level, so LV must stay within 0..10. For example, LV 3 reads the
    /// fourth entry, which is 3.
    /// </summary>
    [XmlIgnore] public int UpgradeStoneNum => SoulStoneNum[LV];
    [XmlIgnore] public Stat get_stat
    {
        get
        {
            // Recomputes only when nothing has been cached yet (maxhp 0) or when at least 3 frames
            // have passed since the last computation. Otherwise the cached G_get_stat is returned,
            // so changes made within those frames appear late unless ForceGetStat is called first.
            if (G_get_stat.maxhp == 0 || getstat_BeforeFrameCount + 3 <= Time.frameCount)
            {
                Stat stat = new Stat();
                PerStat perStat = new PerStat();
                // G_get_stat starts as the base. Level stats are added straight to it, so the
                // percentage bonuses further down scale origin plus level and not the flat bonuses
                // collected in stat.
                G_get_stat = OriginStat;
                if (Ally)
                {
                    G_get_stat += AllyLevelPlusStat();
                    foreach (var Relic in PlayData.Passive)
                    {
                        if (Relic == null) continue;
                        stat += Relic.ItemScript.PlusStat;
                        perStat += Relic.ItemScript.PlusPerStat;
                        // These four fields are zeroed on the running total after each relic.
                        // Relics therefore never raise discard, draw, MPR or speed through this
                        // path, and the fields stay zero until later sources add to them.
                        stat.PlusDiscard = 0;
                        stat.PlusDraw = 0;
                        stat.MPR = 0;
                        stat.spd = 0;
                    }

                    if (PlayData.TSavedata.HopeModeLevel == 1)
                    {
                        perStat.MaxHP += 50;
                        stat.hit += 10;
                    }
                    else if (PlayData.TSavedata.HopeModeLevel == 2)
                    {
                        perStat.MaxHP += 66;
                        perStat.Damage += 25;
                        perStat.Heal += 25;
                        stat.hit += 10;
                    }
                    else if (PlayData.TSavedata.HopeModeLevel == 3)
                    {
                        perStat.MaxHP += 100;
                        perStat.Damage += 33;
                        perStat.Heal += 33;
                        stat.hit += 10;
                    }

                    // Each party member carrying the paint adds a bonus by this character's role,
                    // so two carriers give the bonus twice.
                    for (var i = 0; i < PlayData.TSavedata.Party.Count; i++)
                    {
                        var chr = PlayData.TSavedata.Party[i];
                        if (chr == null || chr.Equip == null) continue;
                        // 레밀의 페인트
                        if (chr.Equip.Find(a =>
                            a != null && a.itemkey == GDEItemKeys.Item_Equip_RemialPaint) != null)
                        {
                            if (GetData != null)
                            {
                                if (GetData.Role.Key == GDEItemKeys.CharRole_Role_DPS)
                                    stat.atk += 1;
                                if (GetData.Role.Key == GDEItemKeys.CharRole_Role_Support)
                                    stat.reg += 1;
                                if (GetData.Role.Key == GDEItemKeys.CharRole_Role_Tank)
                                    stat.def += 5;
                            }
                        }
                    }

                    if (Passive != null)
                    {
                        stat += Passive.PlusStat;
                        perStat += Passive.PlusPerStat;
                    }

                    for (int n = 0; n < Equip.Count; n++)
                    {
                        if (Equip[n] == null || !(Equip[n] is Item_Equip)) continue;
                        var equip = Equip[n] as Item_Equip;
                        // An item seen for the first time binds its script and curse to this
                        // character and initializes the curse once. The item script itself is
                        // initialized only while InitFlag is false.
                        if (equip.ItemScript.MyChar == null)
                        {
                            equip.ItemScript.MyChar = this;
                            equip.Curse.MyChar = this;
                            equip.Curse.Init();
                        }

                        equip.ItemScript.MyChar = this;
                        if (equip.InitFlag == false)
                        {
                            equip.ItemScript.Init();
                            equip.InitFlag = true;
                        }

                        stat += equip.ItemScript.PlusStat;
                        stat += equip.Enchant.EnchantData.PlusStat;
                        stat += equip.Curse.PlusStat;
                        perStat += equip.ItemScript.PlusPerStat;
                        perStat += equip.Enchant.EnchantData.PlusPerStat;
                        perStat += equip.Curse.PlusPerStat;
                        equip._Isidentify = true;
                    }

                    // A downed ally (Hp 0 or less) gets +20 AggroPer before clamping.
                    if (Hp <= 0)
                        stat.AggroPer += 20;
                }

                // Battle buffs come from the linked BattleChar while a battle exists. Outside
                // battle, only Buffs_Field counts.
                if (BattleSystem.instance != null)
                {
                    BattleChar BC = GetBattleChar;
                    if (BC != null && BC.NullCheck == false)
                    {
                        foreach (var buff in BC.Buffs)
                        {
                            stat += buff.PlusStat;
                            perStat += buff.PlusPerStat;
                        }

                        if (Ally == false)
                        {
                            if (BC.BattleInfo.FogTurn <= BC.BattleInfo.TurnNum)
                            {
                                // For enemies this sets speed instead of adding to it, and only
                                // once the fog turn is reached. For example, FogTurn 3 at TurnNum
                                // 5 gives spd 3.
                                stat.spd = BC.BattleInfo.TurnNum - BC.BattleInfo.FogTurn + 1;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var buff in Buffs_Field)
                    {
                        stat += buff.PlusStat;
                        perStat += buff.PlusPerStat;
                    }
                }

                // Damage, Heal and MaxHP percentages are applied to the base in G_get_stat (origin
                // plus level stats). Flat item and buff bonuses are not scaled by them.
                stat.atk += Misc.PerToNum(G_get_stat.atk, perStat.Damage);
                stat.reg += Misc.PerToNum(G_get_stat.reg, perStat.Heal);
                stat.maxhp += (int) Misc.PerToNum(G_get_stat.maxhp, perStat.MaxHP);
                G_get_stat += stat;
                G_get_stat = StatC(G_get_stat);
                // When max HP changes after the first computation, Hp (only while at least 1, so a
                // downed ally stays down) and the battle Recovery value are converted through
                // Misc.NumToPer and Misc.PerToNum using the old and new max HP.
                if (BeforeMaxHP != 0 && BeforeMaxHP != G_get_stat.maxhp)
                {
                    if (Hp >= 1)
                        Hp = (int) Misc.PerToNum(Hp, Misc.NumToPer(BeforeMaxHP, G_get_stat.maxhp));
                    if (BattleSystem.instance != null)
                        GetBattleChar.Recovery = (int) Misc.PerToNum(GetBattleChar.Recovery,
                            Misc.NumToPer(BeforeMaxHP, G_get_stat.maxhp));
                }

                BeforeMaxHP = G_get_stat.maxhp;
                getstat_BeforeFrameCount = Time.frameCount;
            }

            return G_get_stat;
        }
    }

    /// <summary>
    /// Clamps a stat block to the ranges combat expects. atk, maxhp, reg, DMGTaken and Penetration
    /// are floored at 0. def and dod are capped at 80, while PerfectShield forces def to 100 and
    /// PerfectDodge forces dod to 500. AggroPer is kept within -100..100 and DeadImmune within
    /// 0..80. def and dod have no lower bound here.
    /// </summary>
    public static Stat StatC(Stat inputstat)
    {
        Stat result = inputstat;
        if (result.atk <= 0)
            result.atk = 0;
        if (result.def >= 80)
            result.def = 80;
        if (result.PerfectShield)
            result.def = 100;
        if (result.dod >= 80)
            result.dod = 80;
        if (result.PerfectDodge)
            result.dod = 500;
        if (result.DMGTaken <= 0)
            result.DMGTaken = 0;
        if (result.Penetration <= 0)
            result.Penetration = 0;
        if (result.AggroPer <= -100)
            result.AggroPer = -100;
        if (result.AggroPer >= 100)
            result.AggroPer = 100;
        if (result.maxhp <= 0)
            result.maxhp = 0;
        if (result.reg <= 0)
            result.reg = 0;
        if (result.DeadImmune <= 0)
            result.DeadImmune = 0;
        if (result.DeadImmune >= 80)
            result.DeadImmune = 80;
        return result;
    }

    [XmlIgnore] private int getstat_BeforeFrameCount;
    [XmlIgnore] public Stat G_get_stat;
    [XmlIgnore] public int BeforeMaxHP;

    [XmlIgnore] public GameObject EnemyFace;

    [XmlIgnore] public List<GDESkillData> Skills = new List<GDESkillData>();
    [XmlIgnore] public GDESkillData BasicSkill;

    [XmlIgnore] private List<EquipCurse> G_Curse = new List<EquipCurse>();

    /// <summary>
    /// Rebuilds the one shared G_Curse list on every read. A list obtained earlier is cleared and
    /// refilled by the next read.
    /// </summary>
    [XmlIgnore] public List<EquipCurse> Curses
    {
        get
        {
            G_Curse.Clear();
            foreach (var e in Equip)
            {
                if (e != null)
                {
                    G_Curse.Add((e as Item_Equip).Curse);
                }
            }

            return G_Curse;
        }
    }

    public string KeyData;
    [XmlIgnore] GDECharacterData _Data;

    [XmlIgnore] public GDECharacterData GetData => _Data;
    public List<ItemBase> Equip = new List<ItemBase>(2);

    public int Hp;
    [XmlIgnore] public List<int> PlusActCount = new List<int>();

    /// <summary>
    /// A curse of type Curse_oblivion on any equipped item hides the passive. The four listed
    /// characters have their passive from level 1, and every other character needs LV 2 or higher.
    /// </summary>
    [XmlIgnore] public Passive_Char Passive
    {
        get
        {
            for (int n = 0; n < Equip.Count; n++)
            {
                if (Equip[n] == null) continue;
                if ((Equip[n] as Item_Equip).Curse is Curse.Curse_oblivion)
                {
                    return null;
                }
            }

            if (GetData != null)
            {
                if (GetData.Key == GDEItemKeys.Character_Phoenix)
                {
                    return _Passive;
                }

                if (GetData.Key == GDEItemKeys.Character_TW_Blue)
                {
                    return _Passive;
                }

                if (GetData.Key == GDEItemKeys.Character_TW_Red)
                {
                    return _Passive;
                }

                if (GetData.Key == GDEItemKeys.Character_Mement)
                {
                    return _Passive;
                }
            }

            if (LV >= 2)
                return _Passive;
            return null;
        }
    }

    [XmlIgnore] public bool Ally;
    public Passive_Char _Passive;
    public bool Incapacitated;
    public string Name;

    public int InputSoul;
    /// <summary>
    /// Soul stones needed per level, read through UpgradeStoneNum.
    /// </summary>
    [XmlIgnore] private int[] SoulStoneNum = new[] {2, 2, 2, 3, 5, 6, 10, 12, 13, 15, 100};

    public int _LV;

    public int LV
    {
        get => _LV;
        set => _LV = value;
    }

    [XmlIgnore] public List<Buff> Buffs_Field = new List<Buff>();
    public bool IsLucy;
    public string PassiveName;
    public string PassiveDes;

    [XmlIgnore] public string EnemyCate;

    [XmlIgnore] private BattleChar _GetBattleChar;

    public void BattleInit()
    {
        _GetBattleChar = null;
    }

    /// <summary>
    /// For allies in a battle with at least one ally BattleChar, the cached match is searched again
    /// only when it is missing or its NullCheck is set, and LucyAlly is checked before the Chars
    /// list. Outside battle the ally is found in PlayData.Battleallys or PlayData.BattleLucy.
    /// Enemies are cached on first match without a NullCheck test, which is why BattleInit clears
    /// the cache. With no match, or for an enemy outside battle, the result is null.
    /// </summary>
    public BattleChar GetBattleChar
    {
        get
        {
            if (Ally)
            {
                if (BattleSystem.instance != null && IsLucy)
                    return BattleSystem.instance.AllyTeam.LucyChar;
                if (BattleSystem.instance != null && BattleSystem.instance.AllyTeam.Chars.Count > 0)
                {
                    if (_GetBattleChar == null || _GetBattleChar.NullCheck)
                    {
                        var lucyAlly = BattleSystem.instance.AllyTeam.LucyAlly;
                        if (lucyAlly != null && lucyAlly.Info == this)
                        {
                            _GetBattleChar = lucyAlly;
                            return lucyAlly;
                        }

                        foreach (var bc in BattleSystem.instance.AllyTeam.Chars)
                        {
                            if (bc.Info == this)
                            {
                                _GetBattleChar = bc;
                                return bc;
                            }
                        }
                    }

                    return _GetBattleChar;
                }

                if (IsLucy)
                    return PlayData.BattleLucy;

                foreach (var be in PlayData.Battleallys)
                {
                    if (be.Info == this)
                        return be;
                }
            }
            else
            {
                if (BattleSystem.instance != null)
                {
                    if (_GetBattleChar == null)
                    {
                        foreach (var bc in BattleSystem.instance.EnemyTeam.Chars)
                        {
                            if (bc.Info == this)
                            {
                                _GetBattleChar = bc;
                                return bc;
                            }
                        }
                    }

                    return _GetBattleChar;
                }
            }


            return null;
        }
    }

    /// <summary>
    /// Uses LV - 1 + PlusLv as the growth level, so a level-1 character with PlusLv 0 gets growth 0
    /// in every stat. A positive PlusLv previews a higher level. With no character data, an
    /// all-default Stat is returned.
    /// </summary>
    public Stat AllyLevelPlusStat(int PlusLv = 0)
    {
        Stat result = new Stat();
        if (_Data == null)
            return result;
        var LV_ = LV - 1 + PlusLv;
        result.maxhp = LevelStat(_Data.MAXHP, LV_);
        result.atk = LevelStat(_Data.ATK, LV_);
        result.cri = LevelStat(_Data.CRI, LV_);
        result.dod = LevelStat(_Data.DODGE, LV_);
        result.def = LevelStat(_Data.DEF, LV_);
        result.reg = LevelStat(_Data.REG, LV_);
        result.hit = LevelStat(_Data.HIT, LV_);
        result.RES_CC = LevelStat(_Data.RES_CC, LV_);
        result.RES_DEBUFF = LevelStat(_Data.RES_DEBUFF, LV_);
        result.RES_DOT = LevelStat(_Data.RES_DOT, LV_);
        result.HIT_CC = LevelStat(_Data.HIT_CC, LV_);
        result.HIT_DEBUFF = LevelStat(_Data.HIT_DEBUFF, LV_);
        result.HIT_DOT = LevelStat(_Data.HIT_DOT, LV_);
        return result;
    }


    /// <summary>
    /// Growth is a share of the gap between the range's max (y) and min (x), with the level capped
    /// at 8. From 8 on, the full gap is added to the x value that Set_AllyData stored in
    /// OriginStat. Both ends are truncated before subtracting, so (10.7, 26.2) gives a gap of 16.
    /// </summary>
    public int LevelStat(Vector2 MinMax, int LV)
    {
        int diff = (int) MinMax.y - (int) MinMax.x;
        if (LV >= 8)
            LV = 8;
        return (int) Misc.PerToNum(diff, Misc.NumToPer(8, LV));
    }

    public AllyWindow GetAllyWindow
    {
        get
        {
            // Searches the AllyWindow components under FieldSystem's ally area for the one bound
            // to this character, and returns null if none is found.
            var windows = FieldSystem.instance.FieldAllyAlign.GetComponentsInChildren<AllyWindow>();
            foreach (var window in windows)
            {
                if (window.Info == this)
                    return window;
            }

            return null;
        }
    }

    public void ForceGetStat()
    {
        // Resetting the frame counter makes the next get_stat read recompute once Time.frameCount
        // is at least 3.
        getstat_BeforeFrameCount = 0;
    }

    public bool IsGetStatActive()
    {
        // Uses the same frame test as get_stat, without the maxhp-0 case.
        if (getstat_BeforeFrameCount + 3 <= Time.frameCount)
            return true;
        return false;
    }

    public void LucyInit()
    {
        OriginStat.hit = 300;
        IsLucy = true;
        Ally = true;
    }

    #region Passing

    public void SavePassing_Save()
    {
        SavePassing = new SaveCharData();
        SavePassing.SkillKeys = new List<string>();
        // A skill's KeyID is saved when it is set, and its Key otherwise.
        if (BasicSkill.KeyID == string.Empty)
            SavePassing.BasicSkillKey = BasicSkill.Key;
        else
            SavePassing.BasicSkillKey = BasicSkill.KeyID;
        foreach (var sk in Skills)
        {
            if (sk.KeyID == string.Empty)
                SavePassing.SkillKeys.Add(sk.Key);
            else
                SavePassing.SkillKeys.Add(sk.KeyID);
        }
    }

    /// <summary>
    /// Rebuilds the skills from the saved keys as shallow clones, with KeyID set to the key used.
    /// It then copies level, base stats, HP and passive from LoadChar and rebinds the passive to
    /// this character. Equipment goes slot by slot through TempSaveData.EquipLoad with the same
    /// indices, so this Equip list needs at least as many slots as LoadChar's.
    /// </summary>
    public void SavePassing_Load(Character LoadChar)
    {
        Skills.Clear();
        foreach (var key in LoadChar.SavePassing.SkillKeys)
        {
            var sd = new GDESkillData(key).ShallowClone();
            sd.KeyID = key;
            Skills.Add(sd);
        }

        var basic = new GDESkillData(LoadChar.SavePassing.BasicSkillKey).ShallowClone();
        basic.KeyID = LoadChar.SavePassing.BasicSkillKey;
        BasicSkill = basic;
        this._LV = LoadChar._LV;
        this.OriginStat = LoadChar.OriginStat;
        this.Hp = LoadChar.Hp;
        this._Passive = LoadChar._Passive;
        this._Passive.MyChar = this;
        for (int n = 0; n < LoadChar.Equip.Count; n++)
        {
            if (LoadChar.Equip[n] != null)
                this.Equip[n] = TempSaveData.EquipLoad(LoadChar.Equip[n] as Item_Equip);
        }
    }

    public SaveCharData SavePassing;

    #endregion

    public void Buff_FieldAdd(string buffkey)
    {
        // The BattleChar found by GetBattleChar is both the target and the source of the buff.
        GetBattleChar.BuffAdd(buffkey, GetBattleChar);
    }

    public void Set_Default()
    {
        // Sets the four base fields that neither data source fills.
        OriginStat.HEALTaken = 100;
        OriginStat.PlusCriDmg = 0;
        OriginStat.PlusCriHeal = 0;
        OriginStat.CRIGetDMG = 0;
    }

    public void Set_EnemyData(GDEEnemyData Data)
    {
        Set_Default();
        OriginStat.atk = Data.atk;
        OriginStat.cri = Data.cri;
        OriginStat.def = Data.def;
        OriginStat.dod = Data.dodge;
        OriginStat.hit = Data.hit;
        OriginStat.maxhp = Data.maxhp;
        OriginStat.reg = Data.reg;
        OriginStat.spd = Data.spd;
        OriginStat.RES_CC = Data.RES_CC;
        OriginStat.RES_DEBUFF = Data.RES_DEBUFF;
        OriginStat.RES_DOT = Data.RES_DOT;
        PlusActCount.AddRange(Data.PlusActCount);
        Skills.AddRange(Data.Skills);
        if (Data.EnemyCate != null)
            EnemyCate = Data.EnemyCate.Key;
        Name = Data.name;
        KeyData = Data.Key;
        EnemyFace = Data.Face;
        // 스탯
        if (Data.Key.Contains("Boss"))
        {
            // 공격력 증가
            if (PlayData.TSavedata.StageNum <= 1)
            {
                OriginStat.atk += (int) (Misc.PerToNum(OriginStat.atk, 20) * PlayData.TSavedata.StageNum);
                // 체력 증가
                OriginStat.maxhp += (int) (Misc.PerToNum(OriginStat.maxhp, 50) * PlayData.TSavedata.StageNum);
            }
        }
        else
        {
            // Ordinary enemies gain +1 cri, hit and dodge per stage, lose about a third of their
            // max HP at stage 0, and gain +1 speed at stages 1 and 5.
            OriginStat.cri += 1 * PlayData.TSavedata.StageNum;
            OriginStat.hit += 1 * PlayData.TSavedata.StageNum;
            OriginStat.dod += 1 * PlayData.TSavedata.StageNum;

            if (PlayData.TSavedata.StageNum == 0)
                OriginStat.maxhp -= (int) Misc.PerToNum(OriginStat.maxhp, 33);

            if (PlayData.TSavedata.StageNum == 1)
                OriginStat.spd += 1;
            if (PlayData.TSavedata.StageNum == 5)
                OriginStat.spd += 1;
        }

        // Difficulty 1 cuts atk and maxhp by the 32% amount and difficulty 0 by the 12% amount.
        // Other difficulty values leave them unchanged.
        if (SaveManager.NowData.GameOptions.Difficulty == 1)
        {
            OriginStat.atk -= (int) Misc.PerToNum(OriginStat.atk, 32);
            OriginStat.maxhp -= (int) Misc.PerToNum(OriginStat.maxhp, 32);
        }
        
        if (SaveManager.NowData.GameOptions.Difficulty == 0)
        {
            OriginStat.atk -= (int) Misc.PerToNum(OriginStat.atk, 12);
            OriginStat.maxhp -= (int) Misc.PerToNum(OriginStat.maxhp, 12);
        }


        // Hp is set after all scaling, so enemies start at full scaled health.
        Hp = OriginStat.maxhp;
    }

    public void Set_AllyData(GDECharacterData Data)
    {
        Set_Default();
        // Base stats take the low end (x) of each range. LevelStat later adds growth toward the
        // high end (y).
        OriginStat.atk = Data.ATK.x;
        OriginStat.cri = Data.CRI.x;
        OriginStat.def = Data.DEF.x;
        OriginStat.dod = Data.DODGE.x;
        OriginStat.hit = Data.HIT.x;
        OriginStat.maxhp = (int) Data.MAXHP.x;
        OriginStat.reg = Data.REG.x;
        OriginStat.RES_CC = Data.RES_CC.x;
        OriginStat.RES_DEBUFF = Data.RES_DEBUFF.x;
        OriginStat.RES_DOT = Data.RES_DOT.x;
        OriginStat.HIT_CC = Data.HIT_CC.x;
        OriginStat.HIT_DEBUFF = Data.HIT_DEBUFF.x;
        OriginStat.HIT_DOT = Data.HIT_DOT.x;

        // Starting skills depend on role: a basic skill plus four defaults. Phoenix and Mement
        // then replace only the basic skill. A role outside these three leaves BasicSkill unset.
        if (Data.Role.Key == GDEItemKeys.CharRole_Role_DPS)
        {
            BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0);
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
        }
        else if (Data.Role.Key == GDEItemKeys.CharRole_Role_Support)
        {
            BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1);
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
        }
        else if (Data.Role.Key == GDEItemKeys.CharRole_Role_Tank)
        {
            BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0);
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_0));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_1));
            Skills.Add(new GDESkillData(GDEItemKeys.Skill_S_DefultSkill_2));
        }

        if (Data.Key == GDEItemKeys.Character_Phoenix)
        {
            BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_Phoenix_P_1);
        }

        if (Data.Key == GDEItemKeys.Character_Mement)
        {
            BasicSkill = new GDESkillData(GDEItemKeys.Skill_S_Mement_P);
        }

        PassiveName = Data.PassiveName;
        PassiveDes = Data.PassiveDes;

        Hp = OriginStat.maxhp;
        Name = Data.name;
        KeyData = Data.Key;
        _Data = Data;
        Ally = true;
        _LV = 1;
        // Two empty equipment slots are created only when the list is empty, so existing slots are
        // kept.
        if (this.Equip.Count == 0)
        {
            for (int n = 0; n < 2; n++)
            {
                Equip.Add(null);
            }
        }

        // The passive is built by reflection from the class name in the data. If the name doesn't
        // resolve to a type, _Passive keeps its previous value.
        Type type = Type.GetType(Data.PassiveClassName);
        if (type != null)
        {
            _Passive = (Passive_Char) Activator.CreateInstance(type);
            _Passive.Init();
            _Passive.MyChar = this;
        }
    }

    /// <summary>
    /// Shows floating text half a unit to the right of this character's face in the party window.
    /// Nothing is shown if the character isn't in the party.
    /// </summary>
    public void TextOut(string Text)
    {
        for (int n = 0; n < PlayData.TSavedata.Party.Count; n++)
        {
            if (PlayData.TSavedata.Party[n] == this)
            {
                var Pos = FieldSystem.instance.PartyWindow[n].CharFace.transform.position;
                Pos += new Vector3(0.5f, 0);
                EffectView.SimpleTextout(Pos, Text);
                break;
            }
        }
    }

    /// <summary>
    /// Does nothing for an Incapacitated character. Otherwise it adds the heal and caps Hp at the
    /// current get_stat max HP. The optional effect is shown only outside battle.
    /// </summary>
    public void HealHP(int Heal, bool view = false)
    {
        if (Incapacitated == false)
        {
            Hp += Heal;
            if (get_stat.maxhp < Hp)
            {
                Hp = get_stat.maxhp;
            }

            if (view)
            {
                if (BattleSystem.instance == null)
                {
                    var effect = Misc.UIInst(FieldSystem.instance.EffectView);
                    for (int n = 0; n < PlayData.TSavedata.Party.Count; n++)
                    {
                        if (PlayData.TSavedata.Party[n] == this)
                        {
                            effect.transform.position =
                                FieldSystem.instance.PartyWindow[n].CharFace.transform.position;
                        }

                        effect.GetComponent<EffectView>().Heal(Heal, false, true);
                    }
                }
            }
        }
    }

    public void HealHP() //All Heal
    {
        // Unlike HealHP(int, bool), this sets Hp to max even when the character is Incapacitated.
        Hp = get_stat.maxhp;
    }

    public void Damage(int DMG)
    {
        // Hp is floored at 1, so this damage path never brings a character to 0. The damage effect
        // is shown only outside battle.
        Hp -= DMG;
        if (1 > Hp)
        {
            Hp = 1;
        }

        if (BattleSystem.instance == null)
        {
            var effect = Misc.UIInst(FieldSystem.instance.EffectView);
            for (int n = 0; n < PlayData.TSavedata.Party.Count; n++)
            {
                if (PlayData.TSavedata.Party[n] == this)
                {
                    effect.transform.position = FieldSystem.instance.PartyWindow[n].CharFace.transform.position;
                }

                effect.GetComponent<EffectView>().InputDamage(DMG, false, true);
            }
        }
    }

    #region SoulStone

    public void UseSoulStone(Skill Data)
    {
        SkillAdd(Data.MySkill);
    }

    /// <summary>
    /// When DefultSkillDelete is off and the list grows past 5, the first skill in the default
    /// category is removed. At most one is removed per call, and nothing is removed if no default
    /// skill remains.
    /// </summary>
    public void SkillAdd(GDESkillData Data)
    {
        Skills.Add(Data);
        if (SaveManager.NowData.GameOptions.DefultSkillDelete == false)
        {
            if (Skills.Count > 5)
            {
                for (int n = 0; n < Skills.Count; n++)
                {
                    if (Skills[n].Category.Key == GDEItemKeys.SkillCategory_DefultSkill)
                    {
                        Skills.RemoveAt(n);
                        break;
                    }
                }
            }
        }
    }

    public void SoulStoneStatAdd(int StatNum, int AddNum)
    {
    }
    #endregion
}
