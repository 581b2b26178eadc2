/*
 * Phoenix's character passive, with state its skills share. ChoiceListBattle gathers skill keys
 * that skill extensions add at battle start, and it is reset at both battle start and battle end.
 * PlusHeal counts Skill_S_Phoenix_10 copies across the saved party. Eat heals by 60% of max HP
 * plus 10% per counted copy, by field healing outside battle and battle healing inside it, and
 * removes Buff_B_Phoenix_P. In battle, FixedUpdate copies HP into Recovery, and once the team has
 * exactly one living member it queues a closing line and then marks the Phoenix dead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class P_Phoenix : Passive_Char, IP_BattleStart_Ones, IP_Hit, IP_BattleEnd, IP_CampFire
{
    /// <summary>
    /// Set once the closing line is queued, so FixedUpdate does not queue it again on every tick;
    /// cleared at battle start.
    /// </summary>
    private bool Lose;
    public List<string> ChoiceListBattle = new List<string>();
    public int PlusHeal = 0;
    public P_Phoenix() : base() {}

    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }
    
    public void Eat()
    {
        // PlusHeal is recounted on each call, so the heal follows the party's current skills.
        this.PlusHeal = 0;
        foreach (var i in PlayData.TSavedata.Party)
        {
            foreach (var j in i.Skills)
            {
                if (j.KeyID == GDEItemKeys.Skill_S_Phoenix_10)
                {
                    PlusHeal++;
                }
            }
        }
        // With two Skill_S_Phoenix_10 copies, Heal = 0.6 + 2 * 0.1 = 0.8, so a character with 100
        // max HP is healed 80.
        float Heal = 0.6f + PlusHeal * 0.1f;
        if (BattleSystem.instance == null)
        {
            // At zero or negative HP, -Hp is added first so the result lands at the same fraction
            // of max HP: Hp -30, maxhp 100 and Heal 0.6 heal 90, leaving 60.
            if(this.MyChar.Hp <= 0)
            {
                this.MyChar.HealHP((int)(-this.MyChar.Hp + this.MyChar.get_stat.maxhp * Heal), false);
            }
            else
            {
                this.MyChar.HealHP((int)(this.MyChar.get_stat.maxhp * Heal));
            }
            // Only the first matching field buff is removed; it is flagged destroyed before it is
            // taken out of the list.
            for (int i = 0; i < MyChar.Buffs_Field.Count; i++)
            {
                if (MyChar.Buffs_Field[i].BuffData.Key == GDEItemKeys.Buff_B_Phoenix_P)
                {
                    MyChar.Buffs_Field[i].DestroyBuff = true;
                    MyChar.Buffs_Field.RemoveAt(i);
                    break;
                }
            }
            BattleText.InstFieldText(MyChar.GetAllyWindow, MyChar.GetData.Text_Character[11]);
        }
        else
        {
            // Same rule in battle through BattleChar.Heal, with the amount passed as computed,
            // without an int cast.
            if(this.BChar.HP <= 0)
            {
                this.BChar.Heal(this.BChar, -this.BChar.HP + this.BChar.GetStat.maxhp * Heal, false);
            }
            else
            {
                this.BChar.Heal(this.BChar, this.BChar.GetStat.maxhp * Heal, false);
            }
            this.BChar.BuffRemove(GDEItemKeys.Buff_B_Phoenix_P);
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Recovery follows HP on every tick.
        BChar.Recovery = BChar.HP;
        if (!Lose && BChar.MyTeam.AliveChars.Count == 1)
        {
            BattleSystem.DelayInput(PhoenixTalkEnd());
            Lose = true;
        }
    }

    public IEnumerator PhoenixTalkEnd()
    {
        yield return BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), BChar.Info.GetData.Text_Character[0]);
        BChar.IsDead = true;
    }

    public IEnumerator PhoenixTargetMove(List<BattleChar> SaveTarget)
    {
        List<BattleChar> others = new List<BattleChar>();
        others.AddRange(BChar.MyTeam.AliveChars);
        others.Remove(BChar);
        SaveTarget[0] = others.Random();
        yield return BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), BChar.Info.GetData.Text_Character[3]);
    }

    public IEnumerator PhoenixDontAct()
    {
        yield return BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), BChar.Info.GetData.Text_Character[4]);
    }

    /// <summary>
    /// The listed Phoenix skills are always allowed. Any other skill is refused only while HP is at
    /// or below zero, and then only when a Misc.RandomPer(100, 50) roll succeeds.
    /// </summary>
    public bool PhoenixPassiveDontAct(Skill skill)
    {
        string key = skill.MySkill.KeyID;
        if (key == GDEItemKeys.Skill_S_Phoenix_P ||
            key == GDEItemKeys.Skill_S_Phoenix_0 ||
            key == GDEItemKeys.Skill_S_Phoenix_6 ||
            key == GDEItemKeys.Skill_S_Phoenix_6_0 ||
            key == GDEItemKeys.Skill_S_Phoenix_P_1)
        {
            return false;
        }
        if (BChar.HP <= 0)
        {
            return Misc.RandomPer(100, 50);
        }
        return false;
    }

    /// <summary>
    /// Returns true for certain once HP is at or below negative max HP, such as -100 with 100 max
    /// HP. Between that and 0 a RandomPer(100, 40) roll decides, and above 0 it is false.
    /// </summary>
    public bool PhoenixPassiveAgrro()
    {
        if (BChar.HP <= -BChar.GetStat.maxhp)
        {
            return true;
        }
        if (BChar.HP <= 0)
        {
            return Misc.RandomPer(100, 40);
        }
        return false;
    }

    /// <summary>
    /// Each battle starts with Skill_S_Phoenix_P alone in the choice list. Only the first
    /// basic-skill slot owned by the Phoenix becomes Skill_S_Phoenix_P_1, because of the break.
    /// </summary>
    public void BattleStart(BattleSystem Ins)
    {
        ChoiceListBattle = new List<string>();
        ChoiceListBattle.Add(GDEItemKeys.Skill_S_Phoenix_P);
        Lose = false;
        for (int i = 0; i < BChar.MyTeam.Skills_Basic.Length; i++)
        {
            if(BChar.MyTeam.Skills_Basic[i] != null)
            {
                if(BChar.MyTeam.Skills_Basic[i].Master == BChar)
                {
                    BChar.MyTeam.Skills_Basic[i] = Skill.TempSkill(GDEItemKeys.Skill_S_Phoenix_P_1, BChar, BChar.MyTeam);
                    break;
                }
            }
        }

        // Same count as in Eat, so PlusHeal is current from the start of each battle.
        this.PlusHeal = 0;
        foreach (var i in PlayData.TSavedata.Party)
        {
            foreach (var j in i.Skills)
            {
                if(j.KeyID == GDEItemKeys.Skill_S_Phoenix_10)
                {
                    PlusHeal++;
                }
            }
        }
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
    }

    public void BattleEnd()
    {
        ChoiceListBattle = new List<string>();
    }
    /// <summary>
    /// Clears Phoenix6 at a campfire, so Extended_Phoenix_6 can offer Skill_S_Phoenix_6_1 again
    /// after S_Phoenix_6_1 has set it.
    /// </summary>
    public void Camp()
    {
        PlayData.TSavedata.Phoenix6 = false;
    }
}
