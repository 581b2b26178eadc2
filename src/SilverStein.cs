/*
 * Runs one character's passive, skills and buffs in battle around a mark buff on enemies, a chain
 * of follow-up shots and a stack counter that triggers a draw. P_SilverStein.AttackEffect places
 * the mark on a qualifying hit and consumes it on the next one. Consuming it builds an
 * Extended_SilverStein_P_1 whose ParticleOut_After fires a temporary shot and attaches a copy of
 * itself with Num one lower. SkillCheck turns skill keys into crit, all-enemy or extra-stack
 * options for that chain. B_SilverStein_7_S and S_SilverStein_9 start the same chain directly.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using DarkTonic.MasterAudio;
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One step of a shot chain, holding the options every later step inherits.
/// </summary>
public class Extended_SilverStein_P_1 : Skill_Extended, IP_ParticleOut_After
{
    /// <summary>
    /// Shots left from this step; ParticleOut_After fires only when it is 1 or more, so 0 or any
    /// negative value fires nothing.
    /// </summary>
    public int Num;
    /// <summary>
    /// Preferred target; a null or dead target is replaced by a random pick for that shot.
    /// </summary>
    public BattleChar Target;
    /// <summary>
    /// When set, each shot fired from this step gets CRI 100.
    /// </summary>
    public bool Cri;
    /// <summary>
    /// When set, each shot hits all enemies at DMG_Per 25 instead of one target.
    /// </summary>
    public bool AllEnemy;
    /// <summary>
    /// Extra stacks added on the final shot, which adds 2 + MoreShot; AttackEffect also adds it to
    /// the shot count, so MoreShot 1 gives 3 shots and 3 additions.
    /// </summary>
    public int MoreShot;
    public int MainNum;

    /// <summary>
    /// Both parameters are ignored, which is why direct callers pass null.
    /// </summary>
    public IEnumerator ParticleOut_After(Skill SkillD, List<BattleChar> Targets)
    {
        if (Num != -1)
        {
            if (Num >= 1)
            {
                // PlusHit and FreeUse are the flags AttackEffect rejects, so chain shots never
                // place or consume marks themselves.
                Skill TempShotSkill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_P_0, this.BChar, this.BChar.MyTeam);
                TempShotSkill.PlusHit = true;
                TempShotSkill.FreeUse = true;

                if (AllEnemy)
                {
                    TempShotSkill.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_all_enemy);
                    TempShotSkill.MySkill.Effect_Target.DMG_Per = 25;
                    AllEnemy = true;
                }


                // The next step copies every option with Num one lower, so Num 3 attaches 2, then
                // 1, then 0, and the step holding 0 fires nothing.
                Extended_SilverStein_P_1 ex1_1 = new Extended_SilverStein_P_1();
                ex1_1.Num = Num - 1;
                ex1_1.Target = Target;
                ex1_1.Cri = Cri;
                ex1_1.AllEnemy = AllEnemy;
                ex1_1.MoreShot = MoreShot;



                TempShotSkill.ExtendedAdd(ex1_1);

                // Crit is applied after this short wait, but always before the shot is fired
                // below.
                yield return new WaitForSeconds(0.02f);

                if (Cri)
                {
                    TempShotSkill.MySkill.Effect_Target.CRI = 100;
                    Cri = true;
                }
                // If the original target died during the chain, a random valid target is drawn for
                // this shot only.
                if (Target == null || Target.IsDead)
                {
                    BattleChar Target = BattleSystem.instance.GetRandomUse(BChar, TempShotSkill);
                    this.BChar.ParticleOut(TempShotSkill, Target);
                }
                else
                {
                    this.BChar.ParticleOut(TempShotSkill, Target);
                }

                // A bullet effect is spawned at the shooter for every shot, including all-enemy
                // shots.
                GameObject BF = UnityEngine.Object.Instantiate(new GameDataEditor.GDEGameobjectDatasData(GameDataEditor.GDEItemKeys.GameobjectDatas_SilverStein_BulletEffect).Gameobject, this.BChar.GetPos(), UnityEngine.Quaternion.identity);
                // True only when this step's Num is 1, so stacks are added once per chain, on its
                // last shot.
                if (ex1_1.Num == 0)
                {
                    // With MoreShot -1 from B_SilverStein_7_S this is a single call; with MoreShot
                    // 2 it is four.
                    int TempNum = (2 + MoreShot);

                    for (int i = 0; i < TempNum; i++)
                    {
                        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0, BChar, false, 0, false, -1, false);
                    }

                    // At 6 or more stacks the counter is spent: popup text, sound and clip effect,
                    // then the buff is removed so counting restarts from zero.
                    if (this.BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0, false) && BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0).StackNum >= 6)
                    {
                        // Allies show the popup at their position and enemies at their top
                        // position.
                        GameObject BS = Misc.UIInst(BChar.BattleInfo.EffectView);
                        if (BChar.Info.Ally)
                        {
                            BS.transform.position = BChar.GetPos();
                        }
                        else
                        {
                            BS.transform.position = BChar.GetTopPos();
                        }            
                        BS.GetComponent<EffectView>().TextOut(BChar.Info.Ally, ScriptLocalization.CharText_SilverStein.Reload);
                        MasterAudio.PlaySound("SilverStein_Ping");
                        GameObject Rifle = UnityEngine.Object.Instantiate(new GameDataEditor.GDEGameobjectDatasData(GameDataEditor.GDEItemKeys.GameobjectDatas_SilverStein_ClipEffect).Gameobject, this.BChar.GetPos(), UnityEngine.Quaternion.identity);
                        BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0).SelfDestroy();

                        for (int i = 0; i < 1; i++)
                        {
                            // Prefers a deck skill owned by this character and force-draws it; if
                            // none exists, a normal draw is made instead.
                            Skill TopSkill = BattleSystem.instance.AllyTeam.Skills_Deck.Find((Skill skill) => skill.Master == BChar);
                            if (TopSkill == null)
                            {
                                BattleSystem.instance.AllyTeam.Draw();
                            }
                            else
                            {
                                BattleSystem.instance.AllyTeam.ForceDraw(TopSkill);
                            }
                        }



                    }
                }
            }
        }
    }
}

/// <summary>
/// The character's passive; it drives the mark and chain logic through AttackEffect and grants a
/// buff to its owner when battle starts.
/// </summary>
public class P_SilverStein : Passive_Char, IP_SkillUse_Target,IP_BattleStart_Ones
{
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// Maps a skill key to a chain option, and any other key changes nothing. Cri and AllEnemy are
    /// only switched on, while MoreShot is incremented, so the same _3 key seen on both the hitting
    /// skill and the stored MainSkill gives MoreShot 2.
    /// </summary>
    public static void SkillCheck(string Key,ref Extended_SilverStein_P_1 tempex)
    {
        if (Key == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_0)
        {
            tempex.Cri = true;
        }
        else if (Key == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_1)
        {
            tempex.AllEnemy = true;
        }
        else if (Key == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_3)
        {
            tempex.MoreShot++;
        };
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // Only hits that deal at least 1 damage to the opposing side count, from a single-target,
        // non-basic skill. The hit must not come from PlusHit or FreeUse shots and must not carry
        // Extended_SilverStein_Ex_0.
        if (DMG >= 1 && SP.UseStatus.Info.Ally != hit.Info.Ally && !SP.SkillData.PlusHit && SP.SkillData.ExtendedFind("Extended_SilverStein_Ex_0") == null && !SP.SkillData.FreeUse && SP.SkillData.BasicSkill == false && SP.ALLTARGET.Count == 1)
        {
            // Removes the mark from every other enemy first, so after a qualifying hit at most the
            // hit enemy is marked.
            foreach (BattleEnemy Es in BChar.BattleInfo.EnemyList)
            {
                if (Es != hit)
                {
                    if (Es.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
                    {
                        Es.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1).SelfDestroy();
                    }
                }
            }

            // An already marked target consumes its mark and starts a chain; an unmarked one
            // receives the mark in the else branch.
            if (hit.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1, true))
            {
                Buff Ex1 = hit.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1, true);
                (Ex1 as B_SilverStein_P_1).Shot = true;

                Extended_SilverStein_P_1 ex1_1 = new Extended_SilverStein_P_1();
                // The extension is run directly rather than attached to a used skill, so it gets a
                // blank Skill whose Master is this character as its owner.
                ex1_1.MySkill = new Skill();
                ex1_1.MySkill.Master = this.BChar;

                // Options come from both the consuming skill and the skill that placed the mark.
                // For example, S_SilverStein_3 on both sides gives MoreShot 2, so Num is 4.
                SkillCheck(SP.SkillKey, ref ex1_1);

                if ((Ex1 as B_SilverStein_P_1).MainSkill != null)
                {
                    SkillCheck((Ex1 as B_SilverStein_P_1).MainSkill.MySkill.KeyID, ref ex1_1);
                }





                ex1_1.Num = 2 + ex1_1.MoreShot;
                ex1_1.Target = hit;

                MasterAudio.PlaySound("Rifle_Close");
                // The mark survives consumption while any living ally has Buff_B_SilverStein_11_T;
                // otherwise it is destroyed.
                if (BattleSystem.instance.AllyTeam.AliveChars.Find((BattleChar a) => a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_11_T)) == null)
                {
                    Ex1.SelfDestroy();
                }

                BattleSystem.DelayInputAfter(ex1_1.ParticleOut_After(null, null));
            }
            else
            {
                B_SilverStein_P_1 Ex1 = hit.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1, this.BChar) as B_SilverStein_P_1;
            
                // Only these three keys are stored, because they are the only keys SkillCheck
                // reacts to when the mark is later consumed.
                if (SP.SkillKey == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_0 ||  SP.SkillKey == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_1 || SP.SkillKey == GameDataEditor .GDEItemKeys.Skill_S_SilverStein_3)
                {
                    Ex1.MainSkill = SP.SkillData;
                }
            }




        }
    }

    public void BattleStart(BattleSystem Ins)
    {
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_2, BChar);
    }
}

/// <summary>
/// On a NotDraw draw, tags a damaging skill with Extended_SilverStein_Ex_0 unless it already has
/// it, belongs to the Character_SilverStein character or is Skill_S_SilverStein_10.
/// </summary>
public class P_silverStein_1 : Buff, IP_Draw
{
    public IEnumerator Draw(Skill Drawskill, bool NotDraw)
    {
        if (NotDraw && Drawskill.IsDamage && Drawskill.ExtendedFind("Extended_SilverStein_Ex_0") == null && Drawskill.Master.Info.KeyData != GameDataEditor.GDEItemKeys.Character_SilverStein && Drawskill.MySkill.KeyID != GameDataEditor .GDEItemKeys.Skill_S_SilverStein_10)
        {
            Drawskill.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_Ex_0));
        }
        yield return null;
    }
}

/// <summary>
/// Marker extension with no behaviour of its own; AttackEffect and P_silverStein_1.Draw look it up
/// by name to exclude tagged skills from marking.
/// </summary>
public class Extended_SilverStein_Ex_0 : Skill_Extended
{

}

/// <summary>
/// The mark buff placed on enemies by P_SilverStein and S_SilverStein_10.
/// </summary>
public class B_SilverStein_P_1 : Buff
{
    public override void Init()
    {
        // IgnoreTaunt_EnemySelf follows whether a living ally holds Buff_B_SilverStein_11_T at the
        // time Init runs; nothing is set outside battle.
        if (BattleSystem.instance != null)
        {
            if (BattleSystem.instance.AllyTeam.AliveChars.Find((BattleChar a) => a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_11_T)) != null)
            {
                PlusStat.IgnoreTaunt_EnemySelf = true;
            }
            else
            {
                PlusStat.IgnoreTaunt_EnemySelf = false;
            }
        }
    }

    /// <summary>
    /// Skill that placed the mark, read by SkillCheck on consumption and shown in the description.
    /// </summary>
    public Skill MainSkill;
    public bool Shot;

    public override string DescExtended()
    {
        // Falls back to localized Null text when no qualifying skill placed the mark.
        string Name = ScriptLocalization.CharText_SilverStein.Null;
        if (MainSkill != null)
        {
            Name = MainSkill.MySkill.Name;
        }
        return base.DescExtended().Replace("&a", Name);
    }


}


/// <summary>
/// Gives its skill full crit against a target at full HP, and full crit from each turn end onward.
/// </summary>
public class Extended_SilverStein_0 : Skill_Extended, IP_TurnEnd
{
    private bool flag;

    public override void Init()
    {
        base.Init();
        this.flag = false;
        this.SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Public_1_Ex).Particle;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Only the first target is checked, and HP at or above max HP counts as full.
        if (Targets[0].GetStat.maxhp <= Targets[0].HP)
        {
            this.PlusSkillStat.cri = 100f;
        }
    }

    /// <summary>
    /// Unlike SkillUseSingle, this sets crit regardless of any target.
    /// </summary>
    public void TurnEnd()
    {
        this.SkillParticleOn();
        this.PlusSkillStat.cri = 100f;
    }
}

public class Extended_SilverStein_1 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // &a shows 33 percent of attack and &b shows 10 percent, each cut to an int.
        return base.DescExtended(desc).Replace("&a", ((int)Misc.PerToNum(this.BChar.GetStat.atk, 33f)).ToString()).Replace("&b", ((int)Misc.PerToNum(this.BChar.GetStat.atk, 10f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Reset on every use so a bonus from an earlier taunting target does not carry over.
        this.SkillBasePlus.Target_BaseDMG = 0;
        // The bonus applies only when the first target is an enemy holding Buff_B_EnemyTaunt.
        if (!Targets[0].Info.Ally && Targets[0].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt))
        {
            this.SkillBasePlus.Target_BaseDMG = BattleChar.CalculationResult(this.BChar.Info.get_stat.atk, 33, 0);
        }
    }
}

/// <summary>
/// Ally buff that raises aggro and dodge, and counters the first attack that targets its holder.
/// </summary>
public class B_SilverStein_T_2 : Buff, IP_TargetedAlly
{
    public override void Init()
    {
        base.Init();
        PlusStat.AggroPer = 80;
        PlusStat.dod = 15;
    }

    public override string DescExtended()
    {
        // The placeholders here are a& and b&, not &a; b& shows the user's HIT_DEBUFF plus 110.
        return base.DescExtended().Replace("a&", ((int)Misc.PerToNum(Usestate_L.GetStat.atk,100)).ToString()).Replace("b&",(Usestate_L.GetStat.HIT_DEBUFF + 110).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    /// <summary>
    /// For each entry equal to the holder: fires Skill_S_SilverStein_2_0 at the attacker, removes
    /// this buff, waits 0.2 s, then adds Skill_S_SilverStein_2 for Usestate_L to the team.
    /// </summary>
    public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
    {
        foreach (BattleChar Ch in SaveTargets)
        {
            if (Ch == BChar)
            {
                Skill TempSkill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_2_0, Usestate_L, Usestate_L.MyTeam);
                TempSkill.PlusHit = true;
                TempSkill.FreeUse = true;
                BChar.ParticleOut(TempSkill, Attacker);
                this.SelfDestroy();
                yield return new WaitForSeconds(0.2f);
                Skill TempSkill2 = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_2, Usestate_L, Usestate_L.MyTeam);
                BattleSystem.instance.AllyTeam.Add(TempSkill2,true);
            }
        }
    }
}


/// <summary>
/// Raises damage taken by 15 and lowers dodge by 5.
/// </summary>
public class B_SilverStein_T_2_1 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.DMGTaken = 15;
        PlusStat.dod = -5;
    }
}

public class B_SilverStein_3_T : Buff
{
    public override void Init()
    {
        base.Init();
        // Dodge is 6 per stack at the time Init runs; 3 stacks give 18.
        PlusStat.dod = 6 * StackNum;
    }
}

public class B_SilverStein_4_S : Buff
{
    public override string DescExtended()
    {
        // The PerToNum result is cut to an int before being multiplied by StackNum.
        return base.DescExtended().Replace("&a", (((int)Misc.PerToNum(this.BChar.GetStat.atk, 35)) * this.StackNum).ToString());
    }
}

/// <summary>
/// Wastes one of the highest-AP other skills in the team's Skills list and scales damage by that
/// AP.
/// </summary>
public class Extended_SilverStein_4 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a",((int)(this.BChar.GetStat.atk * 0.9f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Starting at 0 means negative AP never wins. When every other skill has AP 0, one of them
        // is still wasted and the bonus is 0; with no other skills, nothing is wasted.
        int Highest = 0;

        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
        {
            if (skill != MySkill)
            {
                if (skill.AP > Highest)
                {
                    Highest = skill.AP;
                }
            }
        }

        List<Skill> HighestSkills = new List<Skill>();
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
        {
            if (skill != MySkill)
            {
                if (skill.AP == Highest)
                {
                    HighestSkills.Add(skill);
                }
            }
        }
        if (HighestSkills.Count != 0)
        {
            // Ties are broken at random among all skills with the highest AP.
            Skill PickSkill = GameDataEditor.ListExtensions.Random(HighestSkills);
            PickSkill.MyButton.Waste();
        }

        // Example: attack 15 gives int(13.5) = 13, and a highest AP of 3 makes the bonus 39.
        this.SkillBasePlus.Target_BaseDMG = Highest * ((int)(this.BChar.GetStat.atk * 0.9f));
    }

}

/// <summary>
/// Draws two, then offers up to three one-time effects; each chosen effect is barred from later
/// offers by a marker extension.
/// </summary>
public class Extended_SilverStein_5 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.instance.AllyTeam.Draw(2);

        List<Skill> SetS = new List<Skill>();
        // An option is left out once its marker extension is already on this skill.
        if (MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex0) == null)
        {
            SetS.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_0, MySkill.Master, MySkill.Master.MyTeam));
        }
        if (MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex1) == null)
        {
            SetS.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_1, MySkill.Master, MySkill.Master.MyTeam));
        }
        if (MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex2) == null)
        {
            SetS.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_2, MySkill.Master, MySkill.Master.MyTeam));
        }

        // The choice runs later through EffectDelays, and Del receives the picked button.
        GameDataEditor.ListExtensions.Enqueue(BattleSystem.instance.EffectDelays, BattleSystem.I_OtherSkillSelect(SetS, Del, ScriptLocalization.System_SkillSelect.EffectSelect));
    }

    /// <summary>
    /// Adds the marker to the first skill with the same key, searching the used deck, then the
    /// deck, then Skills, and stops at the first match.
    /// </summary>
    public void ExAdd(Skill_Extended Ex)
    {
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills_UsedDeck)
        {
            if (skill.MySkill.KeyID == MySkill.MySkill.KeyID)
            {
                skill.ExtendedAdd_Battle(Ex);
                return;
            }
        }
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            if (skill.MySkill.KeyID == MySkill.MySkill.KeyID)
            {
                skill.ExtendedAdd_Battle(Ex);
                return;
            }
        }
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
        {
            if (skill.MySkill.KeyID == MySkill.MySkill.KeyID)
            {
                skill.ExtendedAdd_Battle(Ex);
                return;
            }
        }
    }

    public void Del(SkillButton Mybutton)
    {
        // The three key checks are independent, so exactly the matching branch runs for a button.
        if (Mybutton.Myskill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_0)
        {
            MasterAudio.PlaySound("SilverStein_Flear");
            foreach (BattleAlly Ch in BattleSystem.instance.AllyList)
            {
                // Every crowd-control buff on every ally is destroyed.
                List<Buff> BList = Ch.GetBuffs(BattleChar.GETBUFFTYPE.CC);
                foreach (Buff Bu in BList)
                {
                    Bu.SelfDestroy();
                }
            }

            ExAdd(DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex0));
        }
        if (Mybutton.Myskill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_1)
        {
            MasterAudio.PlaySound("SilverStein_Sig");
            foreach (BattleEnemy bs in BattleSystem.instance.EnemyList)
            {
                // Toggles taunt on each enemy: taunting enemies lose it, and the rest gain it from
                // themselves.
                if (bs.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt))
                {
                    bs.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt);
                }
                else
                {
                    bs.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_EnemyTaunt, bs);
                }

            }

            ExAdd(DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex1));
        }
        if (Mybutton.Myskill.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_SilverStein_5_2)
        {
            MasterAudio.PlaySound("SilverStein_Coin");
            // Adds one AP to the ally team.
            BattleSystem.instance.AllyTeam.AP++;
            ExAdd(DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_SilverStein_5_Ex2));
        }
    }

}

public class Extended_SilverStein_6 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Both the skill data's target buffs and TargetBuff are cleared on each use, so only the
        // buff chosen below is applied.
        MySkill.MySkill.Effect_Target.Buffs.Clear();

        TargetBuff.Clear();
        // Bosses get Buff_B_Common_Rest at PlusTagPer 105; every other target gets
        // Buff_B_SilverStein_6_T.
        if (Targets[0] is BattleEnemy && (Targets[0] as BattleEnemy).Boss)
        {
            BuffTag BGet = new BuffTag();
            BGet.User = BChar;
            BGet.PlusTagPer = 105;

            BGet.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_Common_Rest);
            TargetBuff.Add(BGet);
        }
        else
        {
            BuffTag BGet = new BuffTag();
            BGet.User = BChar;

            BGet.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_6_T);
            TargetBuff.Add(BGet);
        }

    }
}

public class B_SilverStein_6 : Buff
{
    public override void Init()
    {
        base.Init();
        // Stuns the holder, gives it a perfect shield and RES_DOT 300, and at Init removes the DOT
        // buffs it already has.
        PlusStat.Stun = true;
        PlusStat.PerfectShield = true;
        PlusStat.RES_DOT = 300;

        foreach(Buff B in BChar.GetBuffs(BattleChar.GETBUFFTYPE.DOT))
        {
            B.SelfDestroy();
        }
    }
}

public class B_SilverStein_7_S : Buff, IP_SkillUseHand_Team
{
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// On any team skill used from hand, fires one chain shot at the first marked enemy and stops.
    /// Num 1 and MoreShot -1 make it a single shot adding one stack, and the mark is not consumed.
    /// </summary>
    public void SKillUseHand_Team(Skill skill)
    {
        foreach (BattleEnemy es in BattleSystem.instance.EnemyList)
        {
            if (es.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
            {
                Extended_SilverStein_P_1 extended_SilverStein_P_ = new Extended_SilverStein_P_1();
                extended_SilverStein_P_.MySkill = new Skill();
                extended_SilverStein_P_.MySkill.Master = BChar;


                extended_SilverStein_P_.Num = 1;
                extended_SilverStein_P_.MoreShot = -1;
                extended_SilverStein_P_.Target = es;

                BattleSystem.DelayInput(extended_SilverStein_P_.ParticleOut_After(null, null));
                break;
            }
        }
    }
}

public class S_SilverStein_8 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a",((int)(BChar.GetStat.atk * 0.95f)).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        // Full crit only while exactly one enemy remains, and it is cleared again otherwise.
        if (BattleSystem.instance.EnemyList.Count == 1)
        {
            PlusSkillStat.cri = 100;
        }
        else
        {
            PlusSkillStat.cri = 0;
        }
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        int TempNum = 0;
        // TempNum is the hit enemy's index in BESS; the neighbours on each side are gathered, so
        // with three enemies a hit at index 1 targets 0 and 2, while a hit at 0 targets only 1.
        List<BattleEnemy> BESS = (hit as BattleEnemy).EnemyPosNum(out TempNum);

        List<BattleChar> AttackTarget = new List<BattleChar>();
        if (TempNum != 0)
        {
            AttackTarget.Add(BESS[TempNum - 1]);            
        }
        if (BESS.Count > (TempNum+1))
        {
            AttackTarget.Add(BESS[TempNum + 1]);
        }

        BattleSystem.instance.StartCoroutine(PlusAttack(AttackTarget,hit));


    }

    public IEnumerator PlusAttack(List<BattleChar> CharList,BattleChar hit)
    {
        // Realtime wait, unaffected by Unity's time scale.
        yield return new WaitForSecondsRealtime(0.1f);
        if (CharList.Count != 0)
        {
            Skill TempShotSkill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_8_0, this.BChar, this.BChar.MyTeam);

            // Checked after the delay, so a kill by the main hit makes the follow-up crit.
            if (hit.IsDead)
            {
                Skill_Extended sssp = new Skill_Extended();
                sssp.PlusSkillStat.cri = 100;
                TempShotSkill.ExtendedAdd(sssp);
            }
            // One random neighbour is hit; with no neighbours nothing fires.
            this.BChar.ParticleOut(TempShotSkill, GameDataEditor.ListExtensions.Random(CharList));
        }
    }

}
public class S_SilverStein_9 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        Extended_SilverStein_P_1 ex1_1 = new Extended_SilverStein_P_1();
        ex1_1.MySkill = new Skill();
        ex1_1.MySkill.Master = this.BChar;

        ex1_1.Num = 1;

        // Fires the shots left before the counter reaches 6: 6 with no stacks, or 6 minus
        // StackNum.
        int TShot = 0;
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0) == false)
        {
            TShot = 6;
        }
        else
        {
            TShot = 6 - BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_0).StackNum;
        }
        ex1_1.Num = TShot;
        // MoreShot TShot - 2 makes the final shot add TShot stacks, so 2 stacks give 4 shots that
        // add 4 and reach 6. At 6 or more stacks, TShot is 0 or less and nothing fires.
        ex1_1.MoreShot = (TShot - 2);
        // A null target makes each shot pick a random target.
        ex1_1.Target = null;
        // Every marked enemy's stored skill feeds SkillCheck; a _3 key raises MoreShot, and with
        // it the stacks, but not the shot count already set.
        foreach (BattleEnemy Bes in BattleSystem.instance.EnemyList)
        {
            if (Bes.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
            {
                Buff Ex1 = Bes.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1, true);
                if ((Ex1 as B_SilverStein_P_1).MainSkill != null)
                {
                    P_SilverStein.SkillCheck((Ex1 as B_SilverStein_P_1).MainSkill.MySkill.KeyID, ref ex1_1);
                }
            }
        }       

        BattleSystem.DelayInputAfter(ex1_1.ParticleOut_After(null,null));
    }
}

public class S_SilverStein_10 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 0.6f)).ToString());
    }

    /// <summary>
    /// The preview mirrors SkillUseSingle: int(attack × 0.6) bonus only against unmarked targets,
    /// so attack 25 previews 15.
    /// </summary>
    public override void Special_PointerEnter(BattleChar Char)
    {
        if (!Char.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
        {
            this.SkillBasePlusPreview.Target_BaseDMG = (int)(this.BChar.GetStat.atk * 0.6f);
        }
        else
        {
            this.SkillBasePlusPreview.Target_BaseDMG = 0;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        // Adds a Skill_S_SilverStein_10_0 copy to the team with isExcept, NotCount and AutoDelete
        // 1.
        Skill TempSkill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_SilverStein_10_0, this.BChar, this.BChar.MyTeam);
        TempSkill.isExcept = true;
        TempSkill.NotCount = true;
        TempSkill.AutoDelete = 1;
        BattleSystem.instance.AllyTeam.Add(TempSkill, true);

        if (!Targets[0].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
        {
            this.SkillBasePlus.Target_BaseDMG = (int)(this.BChar.GetStat.atk * 0.6f);
        }
        else
        {
            this.SkillBasePlus.Target_BaseDMG = 0;
        }


        // When no ally has the Character_SilverStein key, this skill places the mark itself at
        // PlusTagPer 300.
        if (BattleSystem.instance.AllyList.Find((BattleAlly a) => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_SilverStein) == null)
        {
            BuffTag BGet = new BuffTag();
            BGet.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1);
            BGet.User = BChar;
            BGet.PlusTagPer = 300;
            TargetBuff.Add(BGet);
        }

    }
}

/// <summary>
/// Same bonus and self-marking rules as S_SilverStein_10, without adding a further card.
/// </summary>
public class S_SilverStein_10_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 0.6f)).ToString());
    }

    public override void Special_PointerEnter(BattleChar Char)
    {
        if (!Char.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
        {
            this.SkillBasePlusPreview.Target_BaseDMG = (int)(this.BChar.GetStat.atk * 0.6f);
        }
        else
        {
            this.SkillBasePlusPreview.Target_BaseDMG = 0;
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        if (!Targets[0].BuffFind(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1))
        {
            this.SkillBasePlus.Target_BaseDMG = (int)(this.BChar.GetStat.atk * 0.6f);
        }
        else
        {
            this.SkillBasePlus.Target_BaseDMG = 0;
        }

        if (BattleSystem.instance.AllyList.Find((BattleAlly a) => a.Info.KeyData == GameDataEditor.GDEItemKeys.Character_SilverStein) == null)
        {
            BuffTag BGet = new BuffTag();
            BGet.BuffData = new GameDataEditor.GDEBuffData(GameDataEditor.GDEItemKeys.Buff_B_SilverStein_P_1);
            BGet.User = BChar;
            BGet.PlusTagPer = 300;
            TargetBuff.Add(BGet);
        }

    }
}
