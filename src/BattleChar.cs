/*
 * Runs the shared battle logic for one combatant, ally or enemy. It covers HP and the recovery
 * ceiling, damage, healing, hit and dodge rolls, turn ticks, death, and adding, stacking, finding
 * and removing buffs. Nearly every event is passed through hook interfaces that IReturn gathers
 * from passives, items, buffs and skill extensions. A skill flows through SkillUseEffect and
 * ParticleOutEnd, then Effect on each target, which calls Damage or Heal, then SkillEffectBuffAdd
 * and BuffAdd. Writes to HP route through one setter, which clamps, fires IP_HPChange, and starts
 * the near-death or death handling.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;

using System;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
using UnityEngine.UI;

public class BattleChar : MonoBehaviour
{
    //공통부분

    public BattleChar()
    {
    }

    public UIComponent UI;

    public BattleSystem BattleInfo;

    public Character Info = new Character();

    public BattleTeam MyTeam;

    /// <summary>
    /// For allies this is the ceiling that healing can restore HP up to. OnlyDamage lowers it to
    /// the pre-hit HP, a forced heal raises it, and Dead sets it to zero. AllyDeadCheck treats a
    /// value of zero or less as death.
    /// </summary>
    public int Recovery;

    public int ActionCount;

    public int ActionNum;

    public bool NullCheck;

    protected int _Overload;

    public List<Skill> Skills;

    public bool SkillUseDraw = true; //샤논패시브를 위해서 기존 예고상황을 제외시키기 위한 변수

    public bool Dummy;

    public bool IsLucy;

    public Skill BattleBasicskillRefill;

    public virtual int Overload
    {
        get
        {
            return this._Overload;
        }
        set
        {
            this._Overload = 0;
        }
    }

    /// <summary>
    /// Rebuilds and returns the shared G_Barriers list on every read, so a caller holding the
    /// result sees it overwritten by the next read. Callers that loop over it while barriers may be
    /// destroyed, such as OnlyDamage, copy it first. Barriers that belong to the party barrier are
    /// left out.
    /// </summary>
    public List<Buff> Barriers
    {
        get
        {
            this.G_Barriers.Clear();
            foreach (Buff buff in this.Buffs)
            {
                if (buff.BarrierHP >= 1 && !buff.PartyBarrier)
                {
                    this.G_Barriers.Add(buff);
                }
            }

            return this.G_Barriers;
        }
    }

    /// <summary>
    /// Filters Buffs by category: a buff is kept when flag stays false. ALL has no case, so it
    /// keeps every buff. BUFF keeps non-debuffs and ALLDEBUFF keeps debuffs. CC, DEBUFF and DOT
    /// keep only debuffs whose tag matches. Hidden buffs are skipped unless ishide is set, and
    /// IsDisable also drops buffs marked Cantdisable.
    /// </summary>
    public List<Buff> GetBuffs(BattleChar.GETBUFFTYPE bufftype, bool IsDisable = false, bool ishide = false)
    {
        List<Buff> list = new List<Buff>();
        foreach (Buff buff in this.Buffs)
        {
            if (!buff.IsHide || ishide)
            {
                bool flag = false;
                switch (bufftype)
                {
                    case BattleChar.GETBUFFTYPE.ALLDEBUFF:
                        if (!buff.BuffData.Debuff)
                        {
                            flag = true;
                        }

                        break;
                    case BattleChar.GETBUFFTYPE.BUFF:
                        if (buff.BuffData.Debuff)
                        {
                            flag = true;
                        }

                        break;
                    case BattleChar.GETBUFFTYPE.CC:
                        if (buff.BuffData.Debuff && buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
                        {
                            break;
                        }

                        flag = true;
                        break;
                    case BattleChar.GETBUFFTYPE.DEBUFF:
                        if (buff.BuffData.Debuff && buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
                        {
                            break;
                        }

                        flag = true;
                        break;
                    case BattleChar.GETBUFFTYPE.DOT:
                        if (buff.BuffData.Debuff && buff.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
                        {
                            break;
                        }

                        flag = true;
                        break;
                }

                if (!flag)
                {
                    if (IsDisable)
                    {
                        if (!buff.BuffData.Cantdisable)
                        {
                            list.Add(buff);
                        }
                    }
                    else
                    {
                        list.Add(buff);
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// Sums the BarrierHP of the character's own barriers, which are always rebuilt through
    /// Barriers, so party barriers are not counted.
    /// </summary>
    public int BarrierHP
    {
        get
        {
            int num = 0;
            foreach (Buff buff in this.Barriers)
            {
                num += buff.BarrierHP;
            }

            return num;
        }
    }

    public int HP
    {
        get
        {
            return this.Info.Hp;
        }

        // Every HP change goes through this setter. Nothing happens after the battle has ended, or
        // for the dummy and Lucy characters.
        set
        {
            if (BattleSystem.instance != null && BattleSystem.instance.BattleEndBool)
            {
                return;
            }

            if (Dummy || IsLucy) { return; }
            int num = value;
            bool flag = false;
            // flag is true when the new value is not below the old one, meaning a heal or no
            // change. It is passed to IP_HPChange and decides the enemy clamp further down.
            if (this.Info.Hp <= num)
            {
                flag = true;
            }

            if (this.Recovery >= this.GetStat.maxhp)
            {
                this.Recovery = this.GetStat.maxhp;
            }

            // An ally cannot be raised past Recovery. Only part of the overflow gets through:
            // Misc.PerToNum with 40 on difficulty 1, or with 30 before the fog turn, otherwise
            // nothing. For example, with Recovery 20 and a new value of 30, HP becomes 20 plus the
            // ceiling of PerToNum(10, 40), and Recovery moves up to match.
            if (this.Info.Ally && num >= this.Recovery)
            {
                int num2 = 0;
                if (SaveManager.NowData.GameOptions.Difficulty == 1)
                {
                    num2 = (int)Math.Ceiling(Misc.PerToNum(num - this.Recovery, 40f));
                }
                else if (this.BattleInfo.TurnNum < this.BattleInfo.FogTurn)
                {
                    num2 = (int)Math.Ceiling(Misc.PerToNum(num - this.Recovery, 30f));
                }

                num = this.Recovery;
                num += num2;
                this.Recovery = num;
                if (this.Recovery >= this.GetStat.maxhp)
                {
                    this.Recovery = this.GetStat.maxhp;
                }
            }

            this.Info.Hp = num;
            if (this.Info.Hp >= this.GetStat.maxhp)
            {
                this.Info.Hp = this.GetStat.maxhp;
            }

            // Clamps an enemy's HP to zero only when HP went down. The Hp == 0 test below then
            // triggers Dead.
            if (!this.Info.Ally && !flag && this.Info.Hp <= 0)
            {
                this.Info.Hp = 0;
            }

            foreach (IP_HPChange ip_HPChange in this.IReturn<IP_HPChange>(null))
            {
                if (ip_HPChange != null)
                {
                    ip_HPChange.HPChange(this, flag);
                }
            }

            // Allies never die directly here. AllyDeadCheck decides between near-death and death,
            // using Recovery.
            if (this.Info.Ally)
            {
                this.AllyDeadCheck();
                return;
            }

            if (this.Info.Hp == 0)
            {
                this.Dead(false);
            }
        }
    }

    /// <summary>
    /// For a character with the Phoenix passive, zero HP adds the two Phoenix buffs once each, and
    /// HP above zero removes the second one. Any other ally dies when Recovery is zero or less.
    /// Otherwise, at zero HP it enters a near-death state: the Neardeath buff is added once, a
    /// low-HP line is queued, and the NearDead animation is set. The state is cleared once HP is
    /// above zero again.
    /// </summary>
    public void AllyDeadCheck()
    {
        bool flag = false;
        if (this.Info.Passive is P_Phoenix)
        {
            flag = true;
        }

        if (flag)
        {
            if (this.Info.Hp <= 0)
            {
                if (!this.BuffFind(GDEItemKeys.Buff_B_Phoenix_P, false))
                {
                    this.BuffAdd(GDEItemKeys.Buff_B_Phoenix_P, this.MyTeam.DummyChar, false, 0, false, -1, false);
                }

                if (!this.BuffFind(GDEItemKeys.Buff_B_Phoenix_P_0, false))
                {
                    this.BuffAdd(GDEItemKeys.Buff_B_Phoenix_P_0, this.MyTeam.DummyChar, false, 0, false, -1, false);
                    return;
                }
            }
            else if (this.BuffFind(GDEItemKeys.Buff_B_Phoenix_P_0, false))
            {
                this.BuffRemove(GDEItemKeys.Buff_B_Phoenix_P_0, true);
            }
        }
        else
        {
            if (this.Recovery <= 0)
            {
                this.Dead(false);
                return;
            }

            this.UI.CharAni.SetBool("Dead", false);
            if (this.Info.Hp <= 0)
            {
                // Each enemy carrying the cursed-mob buff queues its own loss-of-will effect, so
                // two such enemies queue it twice.
                foreach (BattleEnemy battleEnemy in BattleSystem.instance.EnemyList)
                {
                    if (battleEnemy.BuffFind(GDEItemKeys.Buff_B_CursedMob_4, false))
                    {
                        BattleSystem.DelayInputAfter(Curse.Curse_loss_of_will.Dead(this));
                    }
                }

                if (!this.BuffFind(GDEItemKeys.Buff_B_Neardeath, false))
                {
                    this.BuffAdd(GDEItemKeys.Buff_B_Neardeath, this.MyTeam.DummyChar, false, 0, false, -1, false);
                    if (!this.BuffFind(GDEItemKeys.Buff_B_S3_Pope_P_2, false))
                    {
                        if (this.Info.KeyData == GDEItemKeys.Character_Phoenix)
                        {
                            this.BattleInfo.ScriptOut.LowHPAlly();
                            this.BattleInfo.ScriptOut.LowHP(this);
                        }
                        else if (Misc.RandomPer(100, 40))
                        {
                            this.BattleInfo.ScriptOut.LowHP(this);
                        }
                        else
                        {
                            this.BattleInfo.ScriptOut.LowHPAlly();
                        }
                    }
                }

                this.UI.CharAni.SetBool("NearDead", true);
                TutorialSystem.TutorialFlag(15);
                return;
            }

            if (this.BuffFind(GDEItemKeys.Buff_B_Neardeath, false))
            {
                this.BuffRemove(GDEItemKeys.Buff_B_Neardeath, true);
            }

            this.UI.CharAni.SetBool("NearDead", false);
        }
    }

    /// <summary>
    /// Dummy characters never count as dead, whatever Info.Incapacitated holds.
    /// </summary>
    public bool IsDead
    {
        get
        {
            if (this.Dummy)
            {
                return false;
            }

            return this.Info.Incapacitated;
        }
        set
        {
            this.Info.Incapacitated = value;
        }
    }

    /// <summary>
    /// Collects every object that may carry a hook into one list, casting each with "as T". Sources
    /// that don't implement T become null entries, which is why every caller checks for null.
    /// Allies gather team passives, where OnePassive passives count only for their owner, plus
    /// shared item passives, their own equipment and its curse, Lucy's AllBuff buffs, team skill
    /// extensions, extensions of casting and saved skills, and basic-skill extensions. Enemies
    /// gather every enemy passive. Both then add their own live buffs and the given skill's
    /// extensions. Callers that accumulate values receive the hooks in this order.
    /// </summary>
    public List<T> IReturn<T>(Skill UseSkill = null) where T : class
    {
        List<T> list = new List<T>();
        if (this is BattleAlly)
        {
            foreach (BattleAlly battleAlly in this.BattleInfo.AllyList)
            {
                if (battleAlly.Info.Passive != null)
                {
                    if (battleAlly.Info.Passive.OnePassive && this == battleAlly)
                    {
                        list.Add(battleAlly.Info.Passive as T);
                    }
                    else if (!battleAlly.Info.Passive.OnePassive)
                    {
                        list.Add(battleAlly.Info.Passive as T);
                    }
                }
            }

            foreach (Item_Passive item_Passive in PlayData.Passive)
            {
                if (!item_Passive.ItemScript.OnePassive)
                {
                    list.Add(item_Passive.ItemScript as T);
                }
            }

            foreach (ItemBase itemBase in this.Info.Equip)
            {
                if (itemBase != null)
                {
                    Item_Equip item_Equip = itemBase as Item_Equip;
                    list.Add(item_Equip.ItemScript as T);
                    list.Add(item_Equip.Curse as T);
                }
            }

            if (this.MyTeam != null)
            {
                foreach (Buff buff in this.MyTeam.LucyChar.Buffs)
                {
                    if (buff is LucyBuff && (buff as LucyBuff).AllBuff && !buff.DestroyBuff)
                    {
                        list.Add(buff as T);
                    }
                }

                foreach (Skill skill in this.MyTeam.Skills)
                {
                    foreach (Skill_Extended skill_Extended in skill.AllExtendeds)
                    {
                        if (!skill_Extended.OnePassive)
                        {
                            list.Add(skill_Extended as T);
                        }
                    }
                }

                foreach (CastingSkill castingSkill in this.BattleInfo.CastSkills)
                {
                    foreach (Skill_Extended skill_Extended2 in castingSkill.skill.AllExtendeds)
                    {
                        if (skill_Extended2.CountingExtedned && !skill_Extended2.OnePassive)
                        {
                            list.Add(skill_Extended2 as T);
                        }
                    }
                }

                foreach (CastingSkill castingSkill2 in this.BattleInfo.SaveSkill)
                {
                    foreach (Skill_Extended skill_Extended3 in castingSkill2.skill.AllExtendeds)
                    {
                        if (skill_Extended3.CountingExtedned && !skill_Extended3.OnePassive)
                        {
                            list.Add(skill_Extended3 as T);
                        }
                    }
                }

                foreach (BattleChar battleChar in this.MyTeam.AliveChars)
                {
                    if ((battleChar as BattleAlly).MyBasicSkill.buttonData != null)
                    {
                        foreach (Skill_Extended skill_Extended4 in (battleChar as BattleAlly).MyBasicSkill.buttonData.AllExtendeds)
                        {
                            if (!skill_Extended4.OnePassive)
                            {
                                list.Add(skill_Extended4 as T);
                            }
                        }
                    }
                }
            }
        }

        if (this is BattleEnemy)
        {
            foreach (BattleEnemy battleEnemy in this.BattleInfo.EnemyList)
            {
                list.Add(battleEnemy.Info.Passive as T);
            }
        }

        foreach (Buff buff2 in this.Buffs)
        {
            if (!buff2.DestroyBuff)
            {
                list.Add(buff2 as T);
            }
        }

        if (UseSkill != null)
        {
            foreach (Skill_Extended skill_Extended5 in UseSkill.AllExtendeds)
            {
                list.Add(skill_Extended5 as T);
            }
        }

        return list;
    }

    /// <summary>
    /// Runs every IP_Awake hook reachable from this character, unless the character is dead.
    /// </summary>
    public void AwakeChar()
    {
        if (!this.IsDead)
        {
            foreach (IP_Awake ip_Awake in this.IReturn<IP_Awake>(null))
            {
                if (ip_Awake != null)
                {
                    ip_Awake.Awake();
                }
            }
        }
    }

    public Stat GetStat
    {
        get
        {
            return this.Info.get_stat;
        }
    }

    /// <summary>
    /// True once no skill particle in the battle still belongs to this character. BattleUpdate
    /// waits for this before calling TurnEnd.
    /// </summary>
    public bool SkillUseEnd
    {
        get
        {
            foreach (SkillParticle skillParticle in this.BattleInfo.Particles)
            {
                if (skillParticle != null && skillParticle.UseStatus == this)
                {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Base versions return the origin. Effect, heal and particle placement use GetPos for allies
    /// and GetTopPos for enemies.
    /// </summary>
    public virtual Vector3 GetPos()
    {
        return Vector3.zero;
    }

    public virtual Vector3 GetTopPos()
    {
        return Vector3.zero;
    }

    /// <summary>
    /// Adds up the damage this character takes at the turn tick. From the fog turn on, an ally who
    /// isn't Lucy takes fog damage. For example, with FogTurn 10 and TurnNum 12 that is 4 + 4 × 2 =
    /// 12, replaced by 6 + 6 × 2 = 18 on difficulty 2, and doubled for each ThePressure item
    /// equipped. Each buff's Tick is then added, and a negative total means healing.
    /// </summary>
    public BattleChar.TickInfo TickDamageReturn()
    {
        BattleChar.TickInfo tickinfo = default(BattleChar.TickInfo);
        tickinfo.TickDamage = 0;
        if (this.Info.Ally && !IsLucy && BattleInfo.FogTurn <= BattleInfo.TurnNum)
        {
            tickinfo.TickDamage += 4 + 4 * (BattleInfo.TurnNum - BattleInfo.FogTurn);

            if (SaveManager.Difficalty == 2)
            {
                tickinfo.TickDamage = 6 + 6 * (BattleInfo.TurnNum - BattleInfo.FogTurn);
            }

            foreach (ItemBase itemBase in this.Info.Equip)
            {
                if (itemBase != null && itemBase.itemkey == GDEItemKeys.Item_Equip_ThePressure)
                {
                    tickinfo.TickDamage = tickinfo.TickDamage * 2;
                }
            }
        }

        // ally records whether any ticking buff was applied by an ally. TickUpdate uses it to pick
        // which team's dummy counts as the damage source.
        tickinfo.ally = false;
        List<Buff> list = new List<Buff>();
        list.AddRange(this.Buffs); //콜렉션 수정오류를 방지
        for (int i = 0; i < list.Count; i++)
        {
            Buff buff = list[i]; //콜렉션 수정오류를 방지
            tickinfo.TickDamage += list[i].Tick();
            if(list[i].Usestate_L.Info.Ally)
            {
                tickinfo.ally = true;
            }
            // TurnUpdate runs straight after each Tick, so a buff's duration advances in the same
            // pass that applies its tick value.
            list[i].TurnUpdate();
            if (list.Count == 0) { break; }
            if (i >= list.Count)
            {
                i--;
            }
            else if (buff != list[i])
            {
                i--;
            }
        }
        return tickinfo;
    }

    /// <summary>
    /// A positive total is dealt as damage that ignores defense and shows no effect, from the
    /// matching team dummy, and plays the acid sound. A negative total heals by its absolute value,
    /// for example -5 heals 5. Zero does nothing.
    /// </summary>
    public void TickUpdate(BattleChar.TickInfo tickinfo)
    {
        if (tickinfo.TickDamage > 0)
        {
            if (tickinfo.ally)
            {
                this.Damage(MyTeam.DummyChar, tickinfo.TickDamage, false, true, true, 0, false, false);
            }
            else
            {
                this.Damage(BattleSystem.instance.EnemyTeam.DummyCharEnemy, tickinfo.TickDamage, false, true, true, 0, false, false);
            }
            MasterAudio.PlaySound("SE_AcidEffect", 1f, null, 0f, null, null, false, false);
            return;
        }
        if (tickinfo.TickDamage < 0)
        {
            this.Heal(this.MyTeam.DummyChar, (float)(-(float)tickinfo.TickDamage), false, false, null);
        }
    }

    /// <summary>
    /// In this base version only non-dummy enemies apply their tick here. Passive and equipment
    /// TurnUpdate run for everyone.
    /// </summary>
    public virtual void BattleUpdate()
    {
        if (!this.Dummy && !this.Info.Ally)
        {
            BattleChar.TickInfo tickinfo = this.TickDamageReturn();
            this.TickUpdate(tickinfo);
        }

        if (this.Info.Passive != null)
        {
            this.Info.Passive.TurnUpdate();
        }

        for (int i = 0; i < this.Info.Equip.Count; i++)
        {
            if (this.Info.Equip[i] != null)
            {
                Item_Equip item_Equip = this.Info.Equip[i] as Item_Equip;
                item_Equip.ItemScript.TurnUpdate();
            }
        }

        // TurnFlag makes TurnEnd run once per skill use. SkillUseEffect clears it, and it is set
        // again as soon as all of this character's particles are gone.
        if (this.SkillUseEnd && !this.TurnFlag)
        {
            this.TurnFlag = true;
            this.TurnEnd();
        }
    }

    /// <summary>
    /// Converts HP and barrier HP into fractions of max HP for the bar fills, through NumToPer
    /// divided by 100.
    /// </summary>
    public virtual void UIUpdate()
    {
        this.UI.HP.GetComponent<Image>().fillAmount = Misc.NumToPer((float)this.GetStat.maxhp, (float)this.Info.Hp) / 100f;
        if (this.UI.Barrier != null)
        {
            this.UI.Barrier.GetComponent<Image>().fillAmount = Misc.NumToPer((float)this.GetStat.maxhp, (float)this.BarrierHP) / 100f;
        }
    }

    public void Update()
    {
        if (this.BattleInfo != null)
            this.UIUpdate();
    }

    /// <summary>
    /// Runs every physics frame. It clamps HP to max HP, updates equipment scripts for allies and
    /// every buff, then lets buffs that report being finished leave through BuffDeleteCheck.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (this.Info.Hp >= this.GetStat.maxhp)
        {
            this.Info.Hp = this.GetStat.maxhp;
        }

        if (this.Info.Ally)
        {
            for (int i = 0; i < this.Info.Equip.Count; i++)
            {
                if (this.Info.Equip[i] != null && this.Info.Equip[i] is Item_Equip)
                {
                    (this.Info.Equip[i] as Item_Equip).ItemScript.FixedUpdate();
                }
            }
        }

        for (int j = 0; j < this.Buffs.Count; j++)
        {
            this.Buffs[j].FixedUpdate();
        }

        this.BuffDeleteCheck();
    }

    /// <summary>
    /// When AfterCheck returns true the index steps back, so if that buff has left the list, the
    /// buff that moved into its slot is still checked.
    /// </summary>
    public void BuffDeleteCheck()
    {
        for (int i = 0; i < this.Buffs.Count; i++)
        {
            if (this.Buffs[i].AfterCheck())
            {
                i--;
            }
        }
    }

    /// <summary>
    /// Returns the amount actually healed after all modifiers, or 0 for the dummy, Lucy, the dead,
    /// or a character this heal chain has already reached.
    /// </summary>
    public virtual int Heal(BattleChar User, float Hel, bool Cri = false, bool Force = false, BattleChar.ChineHeal heal = null)
    {
        if (Dummy || IsLucy || IsDead)
        {
            return 0;
        }

        if (heal != null && heal.Healed.Find((BattleChar a) => a == this) != null)
        {
            return 0;
        }

        // For a chain heal, the part that would go past Recovery is split off into LeftHeal. For
        // example, HP 30, Recovery 50 and Hel 35 give 65, which is over 50, so LeftHeal is 15 and
        // this target receives 20.
        if (heal != null)
        {
            heal.LeftHeal = 0f;
            heal.Healed.Add(this);
            if (Hel + (float)this.HP > (float)this.Recovery)
            {
                heal.LeftHeal = Hel + (float)this.HP - (float)this.Recovery;
                Hel -= heal.LeftHeal;
            }
        }

        int num = (int)Misc.PerToNum(Hel, (int)this.GetStat.HEALTaken);
        GameObject effectobject = Misc.UIInst(this.BattleInfo.EffectView);
        if (this.Info.Ally)
        {
            effectobject.transform.position = this.GetPos();
        }
        else
        {
            effectobject.transform.position = this.GetTopPos();
        }

        if (num != 0)
        {
            bool flag = false;
            // Marks a heal given by a teammate to an ally at zero HP or less. The healed line is
            // spoken only if the heal actually brings HP above zero.
            if (this != User && this.Info.Ally == User.Info.Ally && !Dummy && this is BattleAlly && this.HP <= 0)
            {
                flag = true;
            }

            foreach (IP_Heal_User ip_Heal_User in User.IReturn<IP_Heal_User>(null))
            {
                if (ip_Heal_User != null)
                {
                    num += ip_Heal_User.Heal_User(this, num);
                }
            }

            if (Cri)
            {
                // A critical heal scales by 1.5 plus PlusCriHeal percent. For example, 20 with
                // PlusCriHeal 20 becomes 20 × 1.7 = 34.
                num = (int)((float)num * (1.5f + User.GetStat.PlusCriHeal * 0.01f));
            }

            foreach (IP_HealChange ip_HealChange in this.IReturn<IP_HealChange>(null))
            {
                if (ip_HealChange != null)
                {
                    ip_HealChange.HealChange(User, this, ref num, Cri);
                }
            }

            effectobject.GetComponent<EffectView>().Heal(num, Cri, this.Info.Ally);
            // A forced heal raises Recovery first, so that the HP setter's Recovery ceiling lets
            // the full amount through.
            if (Force)
            {
                this.Recovery += num;
            }

            // forcehel is the part of this heal that goes past Recovery. It is measured before HP
            // changes and given to the IP_Healed hooks.
            int forcehel = this.HP + num - this.Recovery;
            this.HP += num;
            foreach (IP_Healed ip_Healed in this.IReturn<IP_Healed>(null))
            {
                if (ip_Healed != null)
                {
                    ip_Healed.Healed(User, this, num, Cri, forcehel);
                }
            }

            if (this.HP <= 0)
            {
                flag = false;
            }

            if (flag)
            {
                this.BattleInfo.ScriptOut.Text_Healed(this);
            }
        }
        else
        {
            effectobject.GetComponent<EffectView>().Heal(num, Cri, this.Info.Ally);
        }
        // Passes the remaining chain heal to the living teammate with the lowest HP that the chain
        // has not reached yet. Only teammates below 10000 HP can be picked, because of the
        // starting value. Each further link starts after a real-time delay.
        if (heal != null && heal.LeftHeal >= 1f)
        {
            int num2 = 10000;
            BattleChar battleChar = null;
            using (List<BattleChar>.Enumerator enumerator = this.MyTeam.AliveChars.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BattleChar gochi = enumerator.Current;
                    if (heal.Healed.Find((BattleChar a) => a == gochi) == null && num2 > gochi.HP)
                    {
                        battleChar = gochi;
                        num2 = gochi.HP;
                    }
                }
            }

            if (battleChar != null)
            {
                BattleSystem.instance.StartCoroutine(battleChar.ChineHealing(User, heal.LeftHeal, heal));
            }
        }

        return num;
    }

    /// <summary>
    /// Waits 0.24 real-time seconds, then heals with the chain's shared LeftHeal. This heal can
    /// start the next link in turn.
    /// </summary>
    public IEnumerator ChineHealing(BattleChar User, float Hel, BattleChar.ChineHeal heal)
    {
        yield return new WaitForSecondsRealtime(0.24f);
        this.Heal(User, heal.LeftHeal, false, false, heal);
        yield break;
    }

    /// <summary>
    /// Heal amount: the user's reg stat through PerToNum with NumToPer(100, Per), truncated, plus
    /// Base. The heal is a critical when Random.Range(0, 100) falls below CriPer, so CriPer 30
    /// gives 30 out of 100 outcomes.
    /// </summary>
    public void Heal(BattleChar User, int Per, int Base, int CriPer)
    {
        this.Heal(User, (float)((int)(Misc.PerToNum((float)User.GetStat.reg, Misc.NumToPer(100f, (float)Per)) + (float)Base)), UnityEngine.Random.Range(0, 100) < CriPer, false, null);
    }

    /// <summary>
    /// Same as the overload above, but with the REG value supplied instead of the user's reg stat.
    /// </summary>
    public void Heal(BattleChar User, float REG, int Per, int Base, int CriPer)
    {
        this.Heal(User, (float)((int)(Misc.PerToNum(REG, Misc.NumToPer(100f, (float)Per)) + (float)Base)), UnityEngine.Random.Range(0, 100) < CriPer, false, null);
    }

    /// <summary>
    /// Returns the damage finally shown and dealt, or 0 when the character can't be hit, is
    /// invincible, or a DamageTake hook reports avoidance. Without NODEF the damage goes through
    /// defense and OnlyDamage, which applies barriers and Recovery. With NODEF it skips both and
    /// subtracts from HP directly.
    /// </summary>
    public virtual int Damage(BattleChar User, int Dmg, bool Cri = false, bool NODEF = false, bool NOEFFECT = false, int PlusPenetration = 0, bool IgnoreHealingPro = false, bool HealingPro = false)
    {
        if (this.Dummy || IsDead || IsLucy)
        {
            return 0;
        }

        if (this.GetStat.invincibility) { return 0; }

        if (this.Dummy)
        {
            return 0;
        }

        GameObject effectobject = Misc.UIInst(this.BattleInfo.EffectView);
        // DMGTaken adds a share of the base damage, through PerToNum, before the critical and
        // defense steps.
        Dmg += (int)Misc.PerToNum(Dmg, (int)this.GetStat.DMGTaken);
        if (this.Info.Ally)
        {
            effectobject.transform.position = this.GetPos();
        }
        else
        {
            effectobject.transform.position = this.GetTopPos();
        }

        if (Cri)
        {
            // A critical scales by 1.5 plus the attacker's PlusCriDmg and the target's CRIGetDMG,
            // both in percent. For example, 100 damage with 20 and 10 becomes 180.
            Dmg = (int)((float)Dmg * (1.5f + (User.GetStat.PlusCriDmg + this.GetStat.CRIGetDMG) * 0.01f));
        }

        bool avoidanceeffect = false;
        if (Dmg <= 0)
        {
            Dmg = 1;
        }

        if (!NODEF)
        {
            // Penetration is the skill bonus plus the user's stat, capped at 100. At 100, positive
            // defense has no effect.
            int num = PlusPenetration + (int)User.GetStat.Penetration;
            if (num >= 100)
            {
                num = 100;
            }

            // Positive defense is first reduced by penetration, then cuts damage to 100 minus that
            // remaining defense. If PerToNum(a, p) gives p percent of a, then defense 40 with
            // penetration 50 leaves 20, and 100 damage becomes 80. Negative defense raises damage
            // instead, so defense -20 scales it by 120.
            if (this.GetStat.def > 0f)
            {
                Dmg = (int)Misc.PerToNum(Dmg, -Misc.PerToNum(this.GetStat.def, -num + 100) + 100f);
            }
            else
            {
                Dmg = (int)Misc.PerToNum(Dmg, -this.GetStat.def + 100f);
            }

            // At least 1 damage always gets past the defense step.
            if (Dmg <= 0)
            {
                Dmg = 1;
            }

            foreach (IP_DamageTake ip_DamageTake in this.IReturn<IP_DamageTake>(null))
            {
                if (ip_DamageTake != null)
                {
                    ip_DamageTake.DamageTake(User, Dmg, Cri, ref avoidanceeffect, NODEF, NOEFFECT);
                }
            }

            if (avoidanceeffect || this.GetStat.invincibility)
            {
                effectobject.GetComponent<EffectView>().InputDamage(0, Cri, this.Info.Ally);
                return 0;
            }

            if (Dmg <= 0)
            {
                Dmg = 1;
            }

            // HealingPro forces Weak to true for OnlyDamage. Otherwise the attacker's Weak stat
            // decides whether Recovery is kept.
            if (HealingPro)
            {
                this.OnlyDamage(Dmg, true, IgnoreHealingPro);
            }
            else
            {
                this.OnlyDamage(Dmg, User.GetStat.Weak, IgnoreHealingPro);
            }
        }
        else
        {
            foreach (IP_DamageTake ip_DamageTake2 in this.IReturn<IP_DamageTake>(null))
            {
                if (ip_DamageTake2 != null)
                {
                    ip_DamageTake2.DamageTake(User, Dmg, Cri, ref avoidanceeffect, NODEF, NOEFFECT);
                }
            }

            if (avoidanceeffect || this.GetStat.invincibility)
            {
                effectobject.GetComponent<EffectView>().InputDamage(0, Cri, this.Info.Ally);
                return 0;
            }

            if (PlayData.Passive.Find((Item_Passive a) => a.itemkey == GDEItemKeys.Item_Passive_Twistedlight) == null)
            {


                // Unless the Twistedlight passive is owned, defense-ignoring damage to an ally
                // already in near-death kills them outright, before HP is reduced.
                if (Info.Ally && this.BuffFind(GDEItemKeys.Buff_B_Neardeath))
                {

                    this.Dead(false);
                }
            }

            this.HP -= Dmg;
        }

        if (!this.Info.Ally && this.IsDead)
        {
            BattleSystem.instance.ScriptOut.Text_Kill(User);
        }

        effectobject.GetComponent<EffectView>().InputDamage(Dmg, Cri, this.Info.Ally);
        return Dmg;
    }

    /// <summary>
    /// Applies damage through shields and then HP. While the team's party barrier has HP, it takes
    /// the whole hit into SaveDamage and records this character as a target. Own barriers then
    /// absorb whatever is left, from the newest to the oldest.
    /// </summary>
    public void OnlyDamage(int Dmg, bool Weak = false, bool IgnoreHealPro = false)
    {
        if (this.Dummy || this.IsDead)
        {
            return;
        }

        if (this.GetStat.invincibility) { return; }
        if (this.MyTeam.partybarrier.BarrierHP >= 1)
        {
            this.MyTeam.partybarrier.SaveDamage += Dmg;
            this.MyTeam.partybarrier.Target.Add(this);
            Dmg = 0;
        }

        List<Buff> list = new List<Buff>();
        list.AddRange(this.Barriers); //콜렉션 수정오류를 방지
        // Each barrier takes the remaining damage, and any overflow carries on to the next one.
        // For example, with barriers of 10 and 5 and 12 damage, the 5 drops to -7 and is
        // destroyed, carrying 7, then the 10 drops to 3 and absorbs the rest.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            Buff buff = list[i];
            buff.BarrierHP -= Dmg;
            if (buff.BarrierHP > 0)
            {
                Dmg = 0;
            }
            else
            {
                Dmg = -buff.BarrierHP;
                buff.SelfDestroy();
            }
        }

        // When damage reaches HP, Recovery drops to the current HP before the hit, so healing can
        // only restore up to that point. Strength or Weak keeps the old ceiling, except during
        // near-death, and IgnoreHealPro always lowers it.
        if (Dmg != 0)
        {
            bool strength = this.GetStat.Strength;
            if (IgnoreHealPro)
            {
                this.Recovery = this.HP;
            }
            else if (strength || Weak)
            {
                if (this.BuffFind(GDEItemKeys.Buff_B_Neardeath, false))
                {
                    this.Recovery = this.HP;
                }
            }
            else if (!strength && !Weak)
            {
                this.Recovery = this.HP;
            }
        }

        this.HP -= Dmg;
    }

    /// <summary>
    /// Each UseSkill overload ends in SkillUseEffect. Skill-targeted and untargeted uses pass a
    /// null target list.
    /// </summary>
    public virtual void UseSkill(Skill skill, BattleChar Target)
    {
        List<BattleChar> list = new List<BattleChar>();
        list.Add(Target);
        this.UseSkill(skill, list);
    }

    public virtual void UseSkill(Skill skill, List<BattleChar> Target)
    {
        this.SkillUseEffect(skill, Target);
    }

    public virtual void UseSkill(Skill skill)
    {
        this.SkillUseEffect(skill, null);
    }

    public virtual void UseSkill(Skill skill, List<Skill> TargetSkill)
    {
        this.SkillUseEffect(skill, null);
    }

    /// <summary>
    /// Runs the use-time hooks in a fixed order: each target's IP_Targeted, then the skill's
    /// SkillUseSingle. If the skill is not FreeUse, the user's IP_SkillUse_User runs next, and for
    /// ally users every ally's team-target hooks. Then come SkillUseSingleAfter, the player-team
    /// hooks for ally users, and finally a queued log update. Each hook call is wrapped separately,
    /// so an exception in one does not stop the rest.
    /// </summary>
    public void SkillUseEffect(Skill skill, List<BattleChar> Target)
    {
        // Clearing TurnFlag lets BattleUpdate call TurnEnd again once this skill's particles are
        // gone.
        this.TurnFlag = false;
        if (Target != null)
        {
            // The hooks below get the original list, which they may change, while this loop walks
            // a copy.
            List<BattleChar> list = new List<BattleChar>();
            list.AddRange(Target);

            foreach (BattleChar gochi in list)
            {
                foreach (IP_Targeted ip_Targeted in gochi.IReturn<IP_Targeted>(null))
                {
                    try
                    {
                        if (ip_Targeted != null)
                        {
                            ip_Targeted.Targeted(skill, Target);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        foreach (Skill_Extended skill_Extended in skill.AllExtendeds)
        {
            try
            {
                skill_Extended.SkillUseSingle(skill, Target);
            }
            catch
            {
            }
        }

        if (!skill.FreeUse)
        {
            foreach (IP_SkillUse_User ip_SkillUse_User in this.IReturn<IP_SkillUse_User>(null))
            {
                try
                {
                    if (ip_SkillUse_User != null)
                    {
                        ip_SkillUse_User.SkillUse(skill, Target);
                    }
                }
                catch
                {
                }
            }

            if (Info.Ally)
            {
                foreach (BattleAlly battleAlly in BattleSystem.instance.AllyList)
                {
                    foreach (IP_SkillUse_Team_Target ip_SkillUse_Team_Target in battleAlly.IReturn<IP_SkillUse_Team_Target>(null))
                    {
                        try
                        {
                            if (ip_SkillUse_Team_Target != null)
                            {
                                ip_SkillUse_Team_Target.SkillUseTeam_Target(skill, Target);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        foreach (Skill_Extended skill_Extended2 in skill.AllExtendeds)
        {
            try
            {
                skill_Extended2.SkillUseSingleAfter(skill, Target);
            }
            catch
            {
            }
        }

        if (Info.Ally)
        {
            foreach (BattleChar battleChar in BattleSystem.instance.GetGlobalChar())
            {
                foreach (IP_SkillUse_PlayerTeam ip_SkillUse_PlayerTeam in battleChar.IReturn<IP_SkillUse_PlayerTeam>(null))
                {
                    try
                    {
                        if (ip_SkillUse_PlayerTeam != null)
                        {
                            ip_SkillUse_PlayerTeam.SkillUsePlayer(skill, Target);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        BattleSystem.DelayInput(BattleSystem.instance.LogUpdate(this, skill, Target));
    }

    /// <summary>
    /// Moves each existing skill-name label up by 65, then shows a new label with the given name.
    /// Ally skill names are tinted blue.
    /// </summary>
    public static void SkillNameOutOrigin(BattleSystem Info, string Name, bool ally)
    {
        for (int i = 0; i < Info.SkillGroup.transform.childCount; i++)
        {
            Transform child = Info.SkillGroup.transform.GetChild(i);
            child.GetComponent<SmoothMove>().Move(new Vector3(child.localPosition.x, child.localPosition.y + 65f, 0f));
        }

        GameObject gameObject = Misc.UIInst(Info.SkillName);
        gameObject.transform.Find("Text").GetComponent<Text>().text = Name;
        if (ally)
        {
            gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.4f, 0.75f, 1f);
        }
    }

    /// <summary>
    /// True when this hit misses. Only opposing users, or skills marked TeamAttack, can miss, and
    /// only with damaging skills not flagged NODOD. A roll of 0 to 99 above the hit chance misses.
    /// For example, a hit chance of 70 misses on rolls 71 to 99.
    /// </summary>
    public bool DodgeCheck(SkillParticle SP)
    {
        int num = this.HitPerNum(SP.UseStatus, SP.SkillData);
        GDESkillEffectData targetEffect = SP.SkillData.MySkill.Effect_Target;
        if (SP.UseStatus.Info.Ally != this.Info.Ally || SP.SkillData.TeamAttack)
        {
            if (!SP.SkillData.MySkill.NODOD && SP.SkillData.IsDamage)
            {
                int num2 = UnityEngine.Random.Range(0, 100);
                if (num < num2)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Any DontHit buff makes the hit chance 0, and the battle's dummy user always gets 100.
    /// Otherwise the chance is the user's hit scaled by the skill's HIT plus bonus, minus this
    /// character's dodge. It is capped at 90 for enemies when MindsEye is owned, at 98 on
    /// difficulty 2 or for enemy users, and at 100 for allies. HitMaximum lifts the cap, and there
    /// is no lower bound, so a negative value always misses.
    /// </summary>
    public int HitPerNum(BattleChar User, Skill Skilldata)
    {
        GDESkillEffectData targetEffect = Skilldata.MySkill.Effect_Target;
        foreach (Buff buff in this.Buffs)
        {
            if (buff.DontHit)
            {
                return 0;
            }
        }

        if (User != BattleInfo.DummyChar)
        {
            // A HIT of 0 is treated as 100 and written back into the skill's effect data, so later
            // reads see 100.
            if (targetEffect.HIT == 0)
            {
                targetEffect.HIT = 100;
            }

            float num = Misc.PerToNum(User.GetStat.hit, targetEffect.HIT + Skilldata.PlusSkillStat.hit);
            num -= this.GetStat.dod;
            if (!User.Info.Ally && PlayData.Passive.Find((Item_Passive a) => a.itemkey == GDEItemKeys.Item_Passive_MindsEye) != null)
            {
                if (num > 90f)
                {
                    num = 90f;
                }
            }
            else if (!User.GetStat.HitMaximum)
            {
                if (SaveManager.NowData.GameOptions.Difficulty == 2)
                {
                    if (num > 98f)
                    {
                        num = 98f;
                    }
                }
                else if (User.Info.Ally)
                {
                    if (num > 100f)
                    {
                        num = 100f;
                    }
                }
                else if (num > 98f)
                {
                    num = 98f;
                }
            }

            return (int)num;
        }
        return 100;
    }

    /// <summary>
    /// Applies one particle hit to this character. Earlier hits of a multi-hit particle only play
    /// the hit sound and shake. All damage, healing, hooks and buffs happen on LastHit.
    /// </summary>
    public void Effect(SkillParticle SP, bool Dodge)
    {
        bool flag = false;
        // A dodge against a tracking skill becomes a hit at half damage that can't be a critical.
        // The tracking text appears only on the last hit.
        if (Dodge && SP.SkillData.Track)
        {
            flag = true;
            if (SP.LastHit)
            {
                EffectView.TextOutSimple(this, ScriptLocalization.Battle_Keyword.TrackEffect);
            }

            Dodge = false;
        }

        if (Dodge && SP.LastHit)
        {
            foreach (IP_SkillMiss_User ip_SkillMiss_User in SP.UseStatus.IReturn<IP_SkillMiss_User>(null))
            {
                if (ip_SkillMiss_User != null)
                {
                    ip_SkillMiss_User.MissEffect(this, SP);
                }
            }

            foreach (IP_Dodge ip_Dodge in this.IReturn<IP_Dodge>(null))
            {
                if (ip_Dodge != null)
                {
                    ip_Dodge.Dodge(this, SP);
                }
            }

            GameObject effectobject = Misc.UIInst(this.BattleInfo.EffectView);
            if (this.Info.Ally)
            {
                effectobject.transform.position = this.GetPos();
            }
            else
            {
                effectobject.transform.position = this.GetTopPos();
            }

            effectobject.GetComponent<EffectView>().Dodge(this.Info.Ally);
            return;
        }

        if (SP.UseStatus.Info.Ally != this.Info.Ally && !Dodge)
        {
            if (!SP.LastHit)
            {
                MasterAudio.PlaySound("SE_Hit", 1f, null, 0f, null, null, false, false);
            }

            this.CharShake();
        }

        if (!SP.LastHit)
        {
            return;
        }

        GDESkillEffectData targetEffect = SP.SkillData.MySkill.Effect_Target;
        int num = SP.HitTime.Length;
        if (num == 0)
        {
            num = 1;
        }

        float num2 = SP.SkillData.TargetDamage;
        if (flag)
        {
            num2 /= 2f;
        }

        // Each ally target adds the skill's target AP to the team's AP.
        if (this is BattleAlly)
        {
            this.MyTeam.AP += targetEffect.AP;
        }

        // Critical chance adds together the user's cri, the effect's CRI, the skill's cri bonus
        // and this target's crihit. Skills that neither damage nor heal never roll a critical.
        bool flag2 = SP.UseStatus.GetCri(targetEffect.CRI + (int)SP.SkillData.PlusSkillStat.cri + this.GetStat.crihit);
        if (!SP.SkillData.IsDamage && !SP.SkillData.IsHeal)
        {
            flag2 = false;
        }

        if (flag)
        {
            flag2 = false;
        }

        // DamageChange hooks from the user, including the skill's own extensions, can rewrite the
        // damage and the critical flag in turn, each one getting the previous result.
        foreach (IP_DamageChange ip_DamageChange in SP.UseStatus.IReturn<IP_DamageChange>(SP.SkillData))
        {
            try
            {
                if (ip_DamageChange != null)
                {
                    num2 = (float)ip_DamageChange.DamageChange(SP.SkillData, this, (int)num2, ref flag2);
                }
            }
            catch
            {
            }
        }

        if (num2 >= 1f)
        {
            // num2 is replaced by the damage actually dealt, which can be 0 after avoidance, so
            // the later hooks see the final amount.
            num2 = (float)this.Damage(SP.UseStatus, (int)num2, flag2, false, false, (int)SP.SkillData.PlusSkillStat.Penetration, false, SP.SkillData.PlusSkillStat.Weak);
            if (flag2)
            {

                MasterAudio.PlaySound("SE_CriSound", 1f, null, 0f, null, null, false, false);

                if (SP.UseStatus is BattleAlly)

                {
                    if (!this.Dummy)
                    {
                        this.BattleInfo.ScriptOut.Text_Cri(SP.UseStatus);
                    }
                }
            }
            else
            {
                MasterAudio.PlaySound("SE_Hit", 1f, null, 0f, null, null, false, false);
            }
        }

        float num3 = SP.SkillData.TargetHeal;
        if (num3 >= 1f)
        {
            // A chain heal starts with a new ChineHeal, so any excess past Recovery moves on to
            // teammates.
            if (SP.SkillData.TargetChainHeal)
            {
                num3 = (float)this.Heal(SP.UseStatus, (float)((int)num3), flag2, false, new BattleChar.ChineHeal());
            }
            else
            {
                num3 = (float)this.Heal(SP.UseStatus, (float)((int)num3), flag2, SP.SkillData.TargetForceHeal, null);
            }
        }

        foreach (IP_SkillUse_Target ip_SkillUse_Target in SP.UseStatus.IReturn<IP_SkillUse_Target>(SP.SkillData))
        {
            try
            {
                if (ip_SkillUse_Target != null)
                {
                    ip_SkillUse_Target.AttackEffect(this, SP, (int)num2, flag2);
                }
            }
            catch
            {
            }
        }

        foreach (Skill_Extended skill_Extended in SP.SkillData.AllExtendeds)
        {
            try
            {
                skill_Extended.AttackEffectSingle(this, SP, (int)num2, (int)num3);
            }
            catch
            {
            }
        }

        foreach (IP_Hit ip_Hit in this.IReturn<IP_Hit>(null))
        {
            try
            {
                if (ip_Hit != null)
                {
                    ip_Hit.Hit(SP, (int)num2, flag2);
                }
            }
            catch
            {
            }
        }

        // Buffs added by the skill's extensions are merged with the effect's own list before being
        // applied to this target.
        List<BuffTag> list = new List<BuffTag>();
        foreach (Skill_Extended skill_Extended2 in SP.SkillData.AllExtendeds)
        {
            list.AddRange(skill_Extended2.TargetBuff);
        }

        this.SkillEffectBuffAdd(targetEffect, list, SP.UseStatus, SP.SkillData);
    }

    /// <summary>
    /// Clearing Lastbuff lets this batch roll resistance again even within the same frame as an
    /// earlier roll. Each tagged buff's chance is raised by the skill's matching HIT_CC, HIT_DEBUFF
    /// or HIT_DOT bonus. The bonus is added to the BuffTag objects themselves.
    /// </summary>
    public void SkillEffectBuffAdd(GDESkillEffectData SED, List<BuffTag> PlusBuffs, BattleChar User, Skill UseSkill)
    {
        List<BuffTag> list = Buff.BuffsSort(SED, PlusBuffs);
        this.BuffCheck.Lastbuff = string.Empty;
        foreach (BuffTag buffTag in list)
        {
            if (buffTag.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
            {
                buffTag.PlusTagPer += (int)UseSkill.PlusSkillStat.HIT_CC;
            }
            else if (buffTag.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
            {
                buffTag.PlusTagPer += (int)UseSkill.PlusSkillStat.HIT_DEBUFF;
            }
            else if (buffTag.BuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
                buffTag.PlusTagPer += (int)UseSkill.PlusSkillStat.HIT_DOT;
            }
            this.BuffAdd(buffTag.BuffData.Key, User, buffTag.BuffData.Hide, buffTag.PlusTagPer, false, -1, false);
        }
    }

    public virtual void CharShake()
    {
    }

    /// <summary>
    /// Rolls a critical against this character's cri plus Plus, out of 100.
    /// </summary>
    public bool GetCri(int Plus)
    {
        return Misc.RandomPer(100, (int)this.GetStat.cri + Plus);
    }

    public bool GetCri()
    {
        return Misc.RandomPer(100, (int)this.GetStat.cri);
    }

    /// <summary>
    /// Runs after a skill use. It fires IP_SkillUse_User_After hooks, including the skill's
    /// extensions, applies the skill's self buffs to the user, and adds the self AP for ally users.
    /// </summary>
    public void SelfEffect(Skill skill)
    {
        foreach (IP_SkillUse_User_After ip_SkillUse_User_After in this.IReturn<IP_SkillUse_User_After>(skill))
        {
            try
            {
                if (ip_SkillUse_User_After != null)
                {
                    ip_SkillUse_User_After.SkillUseAfter(skill);
                }
            }
            catch
            {
            }
        }

        List<BuffTag> list = new List<BuffTag>();
        foreach (Skill_Extended skill_Extended in skill.AllExtendeds)
        {
            list.AddRange(skill_Extended.SelfBuff);
        }

        this.SkillEffectBuffAdd(skill.MySkill.Effect_Self, list, this, skill);
        if (this is BattleAlly)
        {
            this.MyTeam.AP += skill.MySkill.Effect_Self.AP;
        }
    }

    /// <summary>
    /// Moves the character under BackGroundCanvas while keeping its world position, and marks it as
    /// blurred.
    /// </summary>
    public void Blur()
    {
        Vector2 v = base.transform.position;
        base.transform.SetParent(GameObject.Find("BackGroundCanvas").transform);
        base.transform.position = v;
        this.bluring = true;
    }

    /// <summary>
    /// Scales Stat by skiilper through PerToNum, truncates, and adds baseStat. For example, if
    /// PerToNum(50, 120) gives 60, then base 5 gives 65.
    /// </summary>
    public static int CalculationResult(float Stat, int skiilper, int baseStat)
    {
        float num = (float)(int)Misc.PerToNum(Stat, skiilper);
        num += (float)baseStat;
        return (int)num;
    }

    public virtual void TurnEnd()
    {
    }

    public virtual void BlurCancel()
    {
    }

    /// <summary>
    /// Kills the character. It fires IP_Dead hooks, discards any casting or saved skills this
    /// character owns, zeroes Recovery, raises negative HP no higher than zero, marks the character
    /// dead, then fires IP_DeadAfter. notdeadeffect skips both rounds of hooks but keeps the
    /// cleanup.
    /// </summary>
    public virtual void Dead(bool notdeadeffect = false)
    {
        if (!notdeadeffect)
        {
            foreach (IP_Dead ip_Dead in this.IReturn<IP_Dead>(null))
            {
                if (ip_Dead != null)
                {
                    ip_Dead.Dead();
                }
            }
        }

        // Removing while looping forward needs the index step back, so the next entry isn't
        // skipped.
        for (int i = 0; i < BattleSystem.instance.CastSkills.Count; i++)
        {
            if (BattleSystem.instance.CastSkills[i].Usestate == this)
            {
                BattleSystem.instance.ActWindow.CastingWaste(BattleSystem.instance.CastSkills[i].skill);
                BattleSystem.instance.CastSkills.RemoveAt(i);
                i--;
            }
        }

        for (int j = 0; j < BattleSystem.instance.SaveSkill.Count; j++)
        {
            if (BattleSystem.instance.SaveSkill[j].Usestate == this)
            {
                BattleSystem.instance.ActWindow.CastingWaste(BattleSystem.instance.SaveSkill[j].skill);
                BattleSystem.instance.SaveSkill.RemoveAt(j);
                j--;
            }
        }

        if (this.Info.Ally)
        {
            MasterAudio.PlaySound("DeathAlly", 1f, null, 0f, null, null, false, false);
        }

        this.Recovery = 0;
        // Non-negative HP is set to zero. A value already below zero is left as it is.
        if (this.Info.Hp >= 0)
        {
            this.Info.Hp = 0;
        }

        if (this.Info.KeyData == GDEItemKeys.Character_Phoenix)
        {
            base.StartCoroutine(BattleText.InstBattleTextAlly_Co(this.GetTopPos(), this.Info.GetData.Text_Character[13], false));
        }

        this.IsDead = true;
        if (!notdeadeffect)
        {
            foreach (IP_DeadAfter ip_DeadAfter in this.IReturn<IP_DeadAfter>(null))
            {
                if (ip_DeadAfter != null)
                {
                    ip_DeadAfter.DeadAfter();
                }
            }
        }
    }

    public virtual void DestroyObject()
    {
    }

    /// <summary>
    /// Fills an empty KeyID with the skill's key. Derived classes presumably build on this base
    /// step.
    /// </summary>
    public virtual void ParticleOut(Skill skill, List<BattleChar> Target)
    {
        if (skill.MySkill.KeyID == string.Empty)
        {
            skill.MySkill.KeyID = skill.MySkill.Key;
        }
    }

    public virtual void ParticleOut(Skill skill, BattleChar Target)
    {
        List<BattleChar> list = new List<BattleChar>();
        list.Add(Target);
        this.ParticleOut(skill, list);
    }

    /// <summary>
    /// Fires IP_ParticleOut_Before hooks, spawns the skill's particle for each target, then queues
    /// IP_ParticleOut_After coroutines. An AllHit particle is created once at Allhitpos with the
    /// whole target list, and the loop stops there.
    /// </summary>
    public void ParticleOutEnd(Skill skill, List<BattleChar> Target, Vector3 Allhitpos)
    {
        foreach (IP_ParticleOut_Before ip_ParticleOut_Before in this.IReturn<IP_ParticleOut_Before>(skill))
        {
            if (ip_ParticleOut_Before != null)
            {
                ip_ParticleOut_Before.ParticleOut_Before(skill, Target);
            }
        }

        foreach (BattleChar battleChar in Target)
        {
            SkillParticle component = UnityEngine.Object.Instantiate<GameObject>(skill.MySkill.Particle).GetComponent<SkillParticle>();
            if (battleChar != null)
            {
                if (component.AllHit)
                {
                    component.init(skill, this, Target);
                    component.ALLTARGET = Target;
                    component.transform.position = Allhitpos;
                    if (component.GroundOut && !battleChar.Info.Ally)
                    {
                        component.transform.position = new Vector3(component.transform.position.x, 0.1f, component.transform.position.z);
                    }
                    break;
                }

                component.init(skill, this, battleChar);
                component.ALLTARGET = Target;
                if (battleChar.Info.Ally)
                {
                    component.transform.position = battleChar.GetPos();
                }
                else
                {
                    component.transform.position = battleChar.GetTopPos();
                }

                // GroundOut drops the particle to ground height, y = 0.1, on enemies. HeadOut then
                // moves it to the enemy's head, and this overrides the ground position.
                if (component.GroundOut && !battleChar.Info.Ally)
                {
                    component.transform.position = new Vector3(component.transform.position.x, 0.1f, component.transform.position.z);
                }

                if (component.HeadOut && battleChar is BattleEnemy)
                {
                    component.transform.position = (battleChar as BattleEnemy).MyUIObject.custom.Head.position;
                }
            }
        }

        foreach (IP_ParticleOut_After ip_ParticleOut_After in this.IReturn<IP_ParticleOut_After>(skill))
        {
            if (ip_ParticleOut_After != null)
            {
                BattleSystem.DelayInput(ip_ParticleOut_After.ParticleOut_After(skill, Target));
            }
        }
    }

    /// <summary>
    /// Remembers the last debuff resistance roll: its key, its frame and whether it succeeded.
    /// Repeats of the same key in the same frame reuse the result instead of rolling again.
    /// </summary>
    public LastBuffRsisCheck BuffCheck = new LastBuffRsisCheck();

    private List<Buff> G_Barriers = new List<Buff>();

    /// <summary>
    /// Live buffs on this character. Buffs still in the list but flagged DestroyBuff are skipped by
    /// most lookups.
    /// </summary>
    public List<Buff> Buffs = new List<Buff>();

    /// <summary>
    /// Set by Blur.
    /// </summary>
    public bool bluring;

    private Stat _GetStat;



    //Buff

    public Buff BuffAdd(string key, BattleChar UseState, bool hide = false, int PlusTagPer = 0, bool debuffnonuser = false, int RemainTime = -1, bool StringHide = false)
    {
        int frameCount = Time.frameCount;
        bool flag = false;
        // A same-key add in the same frame as the last roll reuses it. A resisted roll returns
        // null at once, and a successful one skips the roll (flag).
        if (this.BuffCheck.Lastbuff == key && this.BuffCheck.TimeSeed == frameCount)
        {
            if (!this.BuffCheck.IsAdd)
            {
                return null;
            }

            flag = true;
        }
        // The key "null" or a dead target adds nothing.
        if (key == "null" || IsDead)
        {
            return null;
        }

        GDEBuffData gdebuffData = new GDEBuffData(key);
        Buff buff = Buff.DataToBuff(gdebuffData, this, UseState, RemainTime, false);
        if (hide || gdebuffData.Hide)
        {
            buff.IsHide = true;
        }

        if (RemainTime != -1)
        {
            buff.LifeTime = RemainTime;
        }

        // Only debuffs with a real tag roll resistance. Chance = user's HIT stat for the tag +
        // TagPer + PlusTagPer − target's matching RES. For example, HIT_CC 20, TagPer 80 and
        // RES_CC 30 give 70 out of 100. debuffnonuser drops the user's stat from the sum.
        if (gdebuffData.BuffTag != null && gdebuffData.BuffTag.Key != string.Empty && gdebuffData.BuffTag.Key != "null" && gdebuffData.Debuff && !flag)
        {
            LastBuffRsisCheck buffCheck = new LastBuffRsisCheck
            {
                TimeSeed = Time.frameCount,
                Lastbuff = key
            };
            int num;
            if (gdebuffData.BuffTag.Key == GDEItemKeys.BuffTag_CrowdControl)
            {
                if (!debuffnonuser)
                {
                    num = (int)(UseState.GetStat.HIT_CC + gdebuffData.TagPer + PlusTagPer) - (int)this.GetStat.RES_CC;
                }
                else
                {
                    num = gdebuffData.TagPer + PlusTagPer - (int)this.GetStat.RES_CC;
                }

                if (Misc.RandomPer(100, num))
                {
                    buffCheck.IsAdd = true;
                }
                else
                {
                    if (BattleSystem.instance != null)
                    {
                        BattleSystem.DelayInputAfter(BattleSystem.instance.DebuffResist(buff));
                    }
                    else
                    {
                        this.Info.TextOut(buff.BuffData.Name + " " + ScriptLocalization.UI_Battle.DebuffResist);
                    }
                    buffCheck.IsAdd = false;
                }
            }

            if (gdebuffData.BuffTag.Key == GDEItemKeys.BuffTag_Debuff)
            {
                if (!debuffnonuser)
                {
                    num = (int)(UseState.GetStat.HIT_DEBUFF + gdebuffData.TagPer + PlusTagPer) - (int)this.GetStat.RES_DEBUFF;
                }
                else
                {
                    num = gdebuffData.TagPer + PlusTagPer - (int)this.GetStat.RES_DEBUFF;
                }

                if (Misc.RandomPer(100, num))
                {
                    buffCheck.IsAdd = true;
                }
                else
                {
                    if (BattleSystem.instance != null)
                    {
                        BattleSystem.DelayInputAfter(BattleSystem.instance.DebuffResist(buff));
                    }
                    else
                    {
                        this.Info.TextOut(buff.BuffData.Name + " " + ScriptLocalization.UI_Battle.DebuffResist);
                    }
                    buffCheck.IsAdd = false;
                }
            }

            if (gdebuffData.BuffTag.Key == GDEItemKeys.BuffTag_DOT)
            {
                if (!debuffnonuser)
                {
                    num = (int)(UseState.GetStat.HIT_DOT + gdebuffData.TagPer + PlusTagPer) - (int)this.GetStat.RES_DOT;
                }
                else
                {
                    num = gdebuffData.TagPer + PlusTagPer - (int)this.GetStat.RES_DOT;
                }

                if (Misc.RandomPer(100, num))
                {
                    buffCheck.IsAdd = true;
                }
                else
                {
                    if (BattleSystem.instance != null)
                    {
                        BattleSystem.DelayInputAfter(BattleSystem.instance.DebuffResist(buff));
                    }
                    else
                    {
                        this.Info.TextOut(buff.BuffData.Name + " " + ScriptLocalization.UI_Battle.DebuffResist);
                    }
                    buffCheck.IsAdd = false;
                }
            }

            this.BuffCheck = buffCheck;

            // During battle, a resisted debuff returns null after its own IP_DebuffResist runs.
            // For allies, a stack of Lucy's Joey buff is used up to block the debuff.
            if (BattleSystem.instance != null)
            {
                if (!buffCheck.IsAdd)
                {
                    IP_DebuffResist ip_DebuffResist = buff as IP_DebuffResist;
                    if (ip_DebuffResist != null)
                    {
                        ip_DebuffResist.Resist();
                    }

                    return null;
                }

                if (Info.Ally && MyTeam.LucyChar.BuffFind(GDEItemKeys.Buff_B_Joey_4_T_1, true))
                {
                    MyTeam.LucyChar.BuffReturn(GDEItemKeys.Buff_B_Joey_4_T_1).SelfStackDestroy();
                    this.SimpleTextOut(ScriptLocalization.UI_Battle.DebuffGuard);
                    return null;
                }
            }
        }


        // Buff-add hooks fire before stacking is decided, so they also see adds that only add a
        // stack to an existing buff.
        if (BattleSystem.instance != null)
        {
            foreach (IP_BuffAdd ip_BuffAdd in BattleSystem.instance.IReturn<IP_BuffAdd>())
            {
                if (ip_BuffAdd != null)
                {
                    ip_BuffAdd.Buffadded(UseState, this, buff);
                }
            }
        }
        // Looks for an existing copy among battle buffs and field buffs. A match gets a new stack
        // instead of a second buff, and the existing buff is returned.
        List<Buff> list = new List<Buff>();
        list.AddRange(this.Buffs);
        list.AddRange(this.Info.Buffs_Field);
        foreach (Buff buff2 in list)
        {
            if (!buff2.DestroyBuff && buff2.BuffData.Key == gdebuffData.Key)
            {
                bool flag2 = false;
                // A MaxStack of 0 or less means one stack. At the cap the oldest stack entry,
                // index 0, is removed before the new one is added, so for example a full
                // three-stack buff stays at three.
                int num2 = gdebuffData.MaxStack;
                if (gdebuffData.MaxStack <= 0)
                {
                    num2 = 1;
                }

                if (buff2.StackNum >= num2)
                {
                    if (RemainTime != -1)
                    {
                        for (int i = 0; i < buff2.StackInfo.Count; i++)
                        {
                            if (RemainTime > buff2.StackInfo[i].RemainTime)
                            {
                                buff2.StackInfo.RemoveAt(0);
                                flag2 = true;
                                break;
                            }
                        }
                    }

                    if (!flag2)
                    {
                        buff2.StackInfo.RemoveAt(0);
                    }
                }

                // The new stack lasts RemainTime when one is given, otherwise the buff's LifeTime.
                // Re-running Init and BuffAddDelay refreshes the buff and shows it again unless it
                // is hidden.
                StackBuff stackBuff = new StackBuff();
                if (RemainTime != -1)
                {
                    stackBuff.RemainTime = RemainTime;
                }
                else
                {
                    stackBuff.RemainTime = (int)gdebuffData.LifeTime;
                }

                stackBuff.UseState = UseState;
                buff2.StackInfo.Add(stackBuff);

                buff2.FirstTurn = false;
                buff2.EffectOut = false;
                buff2.Init();
                if (BattleSystem.instance != null)
                {
                    if (!buff2.IsHide && StringHide)
                    {
                        BattleSystem.DelayInputAfter(BattleSystem.instance.BuffAddDelay(buff2, false));
                    }
                    else if (!buff2.IsHide)
                    {
                        BattleSystem.DelayInputAfter(BattleSystem.instance.BuffAddDelay(buff2, true));
                    }
                }

                IP_Awake ip_Awake = buff2 as IP_Awake;
                if (ip_Awake != null)
                {
                    ip_Awake.Awake();
                }

                return buff2;
            }
        }

        buff.Set(null);
        // Field buffs are also kept in Info.Buffs_Field. They join Buffs only while a battle is
        // running, so outside battle they live in the field list alone.
        if (!buff.BuffData.IsFieldBuff)
        {
            this.Buffs.Add(buff);
        }
        else
        {
            if (BattleSystem.instance != null)
            {
                this.Buffs.Add(buff);
            }

            this.Info.Buffs_Field.Add(buff);
        }

        // StringHide still shows a visible buff but passes false to BuffAddDelay.
        if (BattleSystem.instance != null)
        {
            if (!buff.IsHide && StringHide)
            {
                BattleSystem.DelayInputAfter(BattleSystem.instance.BuffAddDelay(buff, false));
            }
            else if (!buff.IsHide)
            {
                BattleSystem.DelayInputAfter(BattleSystem.instance.BuffAddDelay(buff, true));
            }
        }

        buff.BuffOneAwake();
        IP_Awake ip_Awake2 = buff as IP_Awake;
        if (ip_Awake2 != null)
        {
            ip_Awake2.Awake();
        }
        return buff;
    }

    /// <summary>
    /// Spawns an effect view over the character with floating text, placed like the damage numbers.
    /// </summary>
    public void SimpleTextOut(string Text)
    {
        GameObject gameObject = Misc.UIInst(this.BattleInfo.EffectView);
        if (this.Info.Ally)
        {
            gameObject.transform.position = this.GetPos();
        }
        else
        {
            gameObject.transform.position = this.GetTopPos();
        }

        gameObject.GetComponent<EffectView>().TextOut(this.Info.Ally, Text);
    }

    /// <summary>
    /// "Taunt" matches any B_Taunt buff by type rather than by key. Other keys compare against the
    /// key from GDEBuffData. destroyOn also counts buffs already flagged DestroyBuff.
    /// </summary>
    public bool BuffFind(string key, bool destroyOn = false)
    {
        if (key == "Taunt")
        {
            foreach (Buff buff in this.Buffs)
            {
                if ((!buff.DestroyBuff || destroyOn) && buff is B_Taunt)
                {
                    return true;
                }
            }

            return false;
        }

        if (key == "null") { return false; }
        GDEBuffData gdebuffData = new GDEBuffData(key);
        foreach (Buff buff2 in this.Buffs)
        {
            if (buff2.BuffData.Key == gdebuffData.Key && (!buff2.DestroyBuff || destroyOn))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Matches by the buff's ClassName rather than its key, and counts live buffs only.
    /// </summary>
    public bool BuffScriptFind(string key)
    {
        if (key == "null")
        {
            return false;
        }

        foreach (Buff buff in this.Buffs)
        {
            if (buff.BuffData.ClassName == key && !buff.DestroyBuff)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Works like BuffFind but returns the first match, or null.
    /// </summary>
    public Buff BuffReturn(string key, bool destroyOn = false)
    {
        if (key == "Taunt")
        {
            foreach (Buff buff in this.Buffs)
            {
                if ((!buff.DestroyBuff || destroyOn) && buff is B_Taunt)
                {
                    return buff;
                }
            }

            return null;
        }

        if (key == "null") { return null; }
        GDEBuffData gdebuffData = new GDEBuffData(key);
        foreach (Buff buff2 in this.Buffs)
        {
            if (buff2.BuffData.Key == gdebuffData.Key && (!buff2.DestroyBuff || destroyOn))
            {
                return buff2;
            }
        }

        return null;
    }

    /// <summary>
    /// Destroys every live buff with this key. Buffs marked CantDisable survive unless ForceRemove
    /// is set. The index steps back after SelfDestroy, so if the buff leaves the list, the next one
    /// is still checked.
    /// </summary>
    public void BuffRemove(string key, bool ForceRemove = false)
    {
        if (key == "null") { return; }
        for (int i = 0; i < this.Buffs.Count; i++)
        {
            if (this.Buffs[i].BuffData.Key == key)
            {
                if (!ForceRemove && this.Buffs[i].CantDisable)
                {
                    continue;
                }

                if (!this.Buffs[i].DestroyBuff)
                {
                    this.Buffs[i].SelfDestroy();
                    i--;
                }
            }
        }
    }


    /// <summary>
    /// Categories used by GetBuffs.
    /// </summary>
    public enum GETBUFFTYPE
    {
        ALL,
        BUFF,
        ALLDEBUFF,
        DOT,
        CC,
        DEBUFF
    }

    //Target
    public virtual void Click()
    {
        if (this.BattleInfo.ActWindow.On)
        {
            this.TargetLook();
        }

        if (BattleInfo.TargetSelecting)
        {
            BattleInfo.SkillTargetAdd(this);
        }
    }

    public virtual void RightMove()
    {
    }

    public virtual void LeftMove()
    {
    }

    /// <summary>
    /// While targeting, with this character valid for the selected skill, it moves the selector
    /// here and lets the skill's extensions react. For enemy targets of a non-dummy caster it also
    /// fills the skill info panel.
    /// </summary>
    public virtual void PointerEnter()
    {
        if (BattleSystem.instance != null && BattleSystem.instance.TargetSelecting && BattleSystem.IsSelect(this, BattleSystem.instance.SelectedSkill))
        {
            if (TargetSelects.OneSelect != null)
            {
                TargetSelects.OneSelect.NewPos(this.GetTopPos(), this.Info.Ally, this);
                this.TargetLook();
                foreach (Skill_Extended skill_Extended in BattleSystem.instance.SelectedSkill.AllExtendeds)
                {
                    skill_Extended.Special_PointerEnter(this);
                }
            }

            if (!this.Info.Ally && !BattleSystem.instance.SelectedSkill.Master.Dummy)
            {
                this.BattleInfo.ActWindow.STT.InputInfo(this, BattleSystem.instance.SelectedSkill);
            }
        }
    }

    public void UseSkillCast(CastingSkill skill, List<BattleChar> Target)
    {
        this.UseSkill(skill.skill, Target);
    }

    /// <summary>
    /// State shared by one chain heal. LeftHeal carries the amount still to pass on, and Healed
    /// lists who has been reached, which stops anyone being healed twice in a chain.
    /// </summary>
    public class ChineHeal
    {
        public ChineHeal()
        {
        }

        public float LeftHeal;

        public List<BattleChar> Healed = new List<BattleChar>();
    }

    public virtual void TargetLook()
    {
    }

    public virtual void NewTurn()
    {

    }

    /// <summary>
    /// Result of TickDamageReturn. A positive TickDamage is damage, a negative one healing, and
    /// ally marks a source on the ally team.
    /// </summary>
    public struct TickInfo
    {
        public int TickDamage;
        public bool ally;
    }

    /// <summary>
    /// Set once TurnEnd has run for the current skill use, and cleared by SkillUseEffect.
    /// </summary>
    public bool TurnFlag;
}
