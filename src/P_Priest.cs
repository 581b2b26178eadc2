/*
 * Runs the Oracle draw for the Priest. A number of deck skills are offered in a selection window,
 * the picked one is force-drawn, and draw callbacks set PassiveDraw on any PriestPBase extension
 * of that skill. PriestPBase subclasses check PassiveDraw to unlock stronger effects, a highlight
 * particle and a recoloured keyword. P_Priest runs Oracle each player turn, and _Oracle is a
 * coroutine variant that can favour one character's skills. Extended_Priest_5 and
 * Extended_Priest_7 run similar selections. A B_Priest_1_S buff makes offered skills carry the
 * Priest_1_Ex extension data, which Priest1ExDelete strips from skills still in the deck after the
 * pick.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;

using static BattleTeam;
public class P_Priest : Passive_Char, IP_PlayerTurn
{
    public P_Priest()
    {
    }

    /// <summary>
    /// PlusDraw -1 lowers this character's draw by one.
    /// </summary>
    public override void Init()
    {
        base.Init();
        PlusStat.PlusDraw = -1;
        OnePassive = true;
    }

    /// <summary>
    /// Called each player turn; runs Oracle for the passive's holder.
    /// </summary>
    public void Turn()
    {
        Oracle(BChar);
    }
    /// <summary>
    /// Offers 2 skills, raised to 3 at level 3 and 4 at level 4 only when the holder is the Priest
    /// character. Each ally carrying B_Priest_8_S adds one more and has that buff's stack consumed.
    /// The count is capped at the deck size; for example, a level 4 Priest with two such allies and
    /// a 5-card deck offers 5. Picks are random without repeats from a copy of the deck, so the
    /// deck itself is untouched here.
    /// </summary>
    public void Oracle(BattleChar BChar)
    {
        List<Skill> SelectSkills = new List<Skill>();
        List<Skill> Listskill = new List<Skill>();
        Listskill.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
        int SkillNum = 2;
        if (BChar.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Priest)
        {
            if (BChar.Info.LV >= 3)
            {
                SkillNum = 3;
            }

            if (BChar.Info.LV >= 4)
            {
                SkillNum = 4;
            }
        }

        foreach (var a in BattleSystem.instance.AllyList)
        {
            if (a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S))
            {
                a.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S).SelfStackDestroy();
                SkillNum++;
            }
        }

        if (Listskill.Count <= SkillNum)
        {
            SkillNum = Listskill.Count;
        }

        bool Inno = false;

        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S))
        {
            Inno = true;
        }


        for (int i = 0; i < SkillNum; i++)
        {
            Skill Data = Listskill.Random<Skill>();
            SelectSkills.Add(Data);
            Listskill.Remove(Data);
            // With B_Priest_1_S, every offered skill gets Priest_1_Ex. The buff is removed only
            // after the loop, so it covers the whole offer.
            if (Inno)
            {
                Data.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Priest_1_Ex));
            }
        }


        if (Inno)
        {
            BChar.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S);
        }


        // The selection runs later through EffectDelays, and Del handles the pick.
        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(SelectSkills, Del, I2.Loc.ScriptLocalization.CharText_Pressel.OracleDraw));

    }

    /// <summary>
    /// Coroutine form of Oracle. It first waits for the team's DrawCheck and uses the same count
    /// rules, then shuffles the deck copy and takes the first Num entries instead of picking at
    /// random. When SelectChar is given, that character's skills come first. Dinput is stored on
    /// each offered skill so Del can run it as an extra draw callback.
    /// </summary>
    public static IEnumerator _Oracle(BattleChar MainChar, BattleChar SelectChar = null, BattleTeam.DrawInput Dinput = null)
    {
        yield return BattleSystem.instance.StartCoroutine(BattleSystem.instance.AllyTeam.DrawCheck());

        List<Skill> Skills = new List<Skill>();
        List<Skill> Listskill = new List<Skill>();
        Listskill.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
        int Num = 2;
        if (MainChar.Info.KeyData == GameDataEditor.GDEItemKeys.Character_Priest)
        {
            if (MainChar.Info.LV >= 3)
            {
                Num = 3;
            }

            if (MainChar.Info.LV >= 4)
            {
                Num = 4;
            }
        }

        foreach (var a in BattleSystem.instance.AllyList)
        {
            if (a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S))
            {
                a.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S).SelfStackDestroy();
                Num++;
            }
        }

        if (Listskill.Count <= Num)
        {
            Num = Listskill.Count;
        }

        Listskill = Shuffle<Skill>(Listskill);


        if (SelectChar != null)
        {
            List<Skill> s2 = new List<Skill>();

            // Matching skills move to a side list in shuffled order, and i-- keeps the index on
            // the element that slid into the removed slot. Reinserting them at 0 puts them ahead
            // of the rest. For example, with Num 3 and two matching skills, both are offered plus
            // one other.
            for (int i = 0; i < Listskill.Count; i++)
            {
                if (Listskill[i].Master == SelectChar)
                {
                    s2.Add(Listskill[i]);
                    Listskill.RemoveAt(i);
                    i--;
                }
            }

            Listskill.InsertRange(0, s2);
        }


        bool Inno = false;

        if (MainChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S))
        {
            Inno = true;
        }

        for (int i = 0; i < Num; i++)
        {
            // A fresh P_PriestEx per skill carries Dinput through to Del.
            P_PriestEx Eex = new P_PriestEx();
            Eex.Dinput = Dinput;
            Skill Data = Listskill[i];
            Skills.Add(Data);
            Data.ExtendedAdd(Eex);
            if (Inno)
            {
                Data.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Priest_1_Ex));
            }
        }

        if(Inno)
        {
            MainChar.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S);
        }

        // Unlike Oracle, this waits for the selection to finish.
        yield return BattleSystem.instance.StartCoroutine(BattleSystem.I_OtherSkillSelect(Skills, Del, I2.Loc.ScriptLocalization.CharText_Pressel.OracleDraw));

    }

    /// <summary>
    /// Selection callback shared by Oracle and _Oracle. The picked skill is force-drawn with
    /// DrawInput, plus the stored Dinput for _Oracle offers. P_PriestEx is then removed from every
    /// offered button so it does not stay on skills left in the deck, and the Priest_1_Ex cleanup
    /// is scheduled.
    /// </summary>
    public static void Del(SkillButton Mybutton)
    {
        List<BattleTeam.DrawInput> B = new List<BattleTeam.DrawInput>();
        B.Add(DrawInput);

        if (Mybutton.Myskill.ExtendedFind("P_PriestEx") != null)
        {
            B.Add((Mybutton.Myskill.ExtendedFind("P_PriestEx") as P_PriestEx).Dinput);
        }


        Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill, B);

        foreach (var a in SelectSkillList.ButtonList)
        {
            if (a.ExtendedFind("P_PriestEx") != null)
            {
                a.ExtendedFind("P_PriestEx").SelfDestroy();
            }

        }

        BattleSystem.DelayInput(Priest1ExDelete());
    }
    /// <summary>
    /// After a 0.2 second real-time wait, strips Priest_1_Ex from every skill still in the deck;
    /// skills no longer in Skills_Deck are not touched.
    /// </summary>
    public static IEnumerator Priest1ExDelete()
    {
        yield return new UnityEngine.WaitForSecondsRealtime(0.2f);
        foreach (var a in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            Skill_Extended Eex = a.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_Priest_1_Ex);

            if (Eex != null)
            {
                Eex.SelfDestroy();
            }
        }
        yield return null;
    }
    /// <summary>
    /// Draw callback that sets PassiveDraw on each PriestPBase extension of the drawn skill,
    /// enabling its bonus.
    /// </summary>
    public static void DrawInput(Skill skill)
    {
        foreach (var a in skill.AllExtendeds)
        {
            if (a is PriestPBase)
            {
                (a as PriestPBase).PassiveDraw = true;
            }
        }
    }
}


/// <summary>
/// Base for skill extensions that gain a bonus when their skill is drawn through one of the draw
/// callbacks. PassiveDraw starts false and is set only by those callbacks. FixedUpdate keeps the
/// particle in step with it every frame.
/// </summary>
public class PriestPBase : Skill_Extended
{
    public bool PassiveDraw;
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GameDataEditor.GDESkillExtendedData(GameDataEditor.GDEItemKeys.SkillExtended_Priest_Ex_P).Particle;
    }
    public override void FixedUpdate()
    {
        if (PassiveDraw)
        {
            SkillParticleOn();
        }
        else
        {
            SkillParticleOff();
        }
    }
    /// <summary>
    /// When PassiveDraw is set, the Oracle keyword and its trailing space are wrapped in a colour
    /// tag; otherwise the replace tries to restore the plain keyword.
    /// </summary>
    public override string DescExtended(string desc)
    {

        if (PassiveDraw)
        {
            desc = desc.Replace(I2.Loc.ScriptLocalization.CharText_Pressel.Oracle + " ", "<color=#FF5151FF>" + I2.Loc.ScriptLocalization.CharText_Pressel.Oracle + " </color>");
        }
        else
        {
            desc = desc.Replace("<color=#FF5151FF>" + I2.Loc.ScriptLocalization.CharText_Pressel.Oracle + "</color>", I2.Loc.ScriptLocalization.CharText_Pressel.Oracle + " ");
        }

        return base.DescExtended(desc);
    }
}

public class Extended_Priest_0 : PriestPBase
{

    /// <summary>
    /// With PassiveDraw, each hit on someone other than the user heals the caster by half the
    /// damage dealt, or half the heal when no damage was done. For example, 9 damage heals 4.5.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (PassiveDraw && hit != SP.UseStatus)
        {
            if (DMG >= 1)
            {
                BChar.Heal(BChar, DMG / 2f);
            }

            else
            {
                BChar.Heal(BChar, Heal / 2f);
            }

        }
    }
}

public class Priest_1_Ex : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        // APChange -1 changes the skill's cost by minus one while this extension is attached.
        APChange = -1;
    }
}

public class Extended_Priest_2 : PriestPBase
{
    /// <summary>
    /// The shown amount, CalculationResult of reg with 15, is the same amount SkillKill heals each
    /// ally.
    /// </summary>
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", BattleChar.CalculationResult(BChar.GetStat.reg, 15, 0).ToString());
    }
    /// <summary>
    /// With PassiveDraw, the crit of the skill's target effect is forced to 100.
    /// </summary>
    public override void FixedUpdate()
    {
        if (PassiveDraw)
        {
            MySkill.MySkill.Effect_Target.CRI = 100;
        }
        base.FixedUpdate();
    }

    /// <summary>
    /// On a kill, every ally is healed by that amount using the caster's crit. One of two battle
    /// lines is shown, at 50 percent each.
    /// </summary>
    public override void SkillKill(SkillParticle SP)
    {
        foreach (var a in BChar.BattleInfo.AllyList)
        {
            a.Heal(BChar, BattleChar.CalculationResult(BChar.GetStat.reg, 15, 0), BChar.GetCri(), true);
        }
        if (Misc.RandomPer(100, 50))
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Pressel.Skill_2_0, true));
        }
        else
        {
            BattleSystem.instance.StartCoroutine(BattleText.InstBattleTextAlly_Co(BChar.GetTopPos(), I2.Loc.ScriptLocalization.CharText_Pressel.Skill_2_1, true));
        }
    }
}

public class Extended_Priest_3 : PriestPBase
{
    /// <summary>
    /// With PassiveDraw, one random living enemy other than the first target is appended as an
    /// extra target. If no other enemy is alive, nothing is added.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        if (PassiveDraw)
        {
            List<BattleChar> Chars = new List<BattleChar>();
            Chars.AddRange(BattleSystem.instance.EnemyTeam.AliveChars);
            Chars.Remove(Targets[0]);

            if (Chars.Count >= 1)
            {
                Targets.Add(Chars.Random());
            }

        }
    }
}

public class B_Priest_3_T_0 : Buff
{

    public override void Init()
    {
        // Defence falls by 15 per stack; for example, 2 stacks give -30.
        PlusStat.def = -15 * StackNum;
    }
}

public class Extended_Priest_4 : PriestPBase
{
    /// <summary>
    /// Holds the most recent hit. Del reads it when the player picks, so the chosen skill targets
    /// whatever hit was stored last.
    /// </summary>
    BattleChar TargetTemp;
    /// <summary>
    /// Every hit stores its target and queues a choice between two temporary skills, which Del then
    /// casts on that target.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {

        TargetTemp = hit;
        List<Skill> Skills = new List<Skill>();

        Skills.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Priest_4_0, MySkill.Master, MySkill.Master.MyTeam));
        Skills.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Priest_4_1, MySkill.Master, MySkill.Master.MyTeam));


        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(Skills, Del, I2.Loc.ScriptLocalization.System_SkillSelect.TargetEffectSelect, false, false));


    }

    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)((float)BChar.GetStat.reg * 0.2f)).ToString());
    }

    /// <summary>
    /// With PassiveDraw, the target base heal is a fifth of reg, truncated; for example, reg 23
    /// gives 4. It is reset to 0 otherwise.
    /// </summary>
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (PassiveDraw)
        {
            SkillBasePlus.Target_BaseHeal = (int)(BChar.GetStat.reg * 0.2f);
        }

        else
        {
            SkillBasePlus.Target_BaseHeal = 0;
        }
    }

    /// <summary>
    /// Marks the picked skill as free and has the button's character use it on TargetTemp.
    /// </summary>
    public void Del(SkillButton Mybutton)
    {
        Mybutton.Myskill.FreeUse = true;
        Mybutton.CharData.UseSkill(Mybutton.Myskill, TargetTemp);
    }


}


public class B_Priest_4_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.AggroPer = 34;
    }
}

public class B_Priest_4_1 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.AggroPer = -34;
    }
}

/// <summary>
/// Oracle variant cast as a skill, with several differences. The count uses level alone, with no
/// character check, and an empty deck ends the skill early. Damaging skills are moved to the front
/// so they are offered first. Skills drawn through it also get an extension setting IgnoreTaunt and
/// Traking, with HIT_DEBUFF and HIT_DOT of 20; the description shows 20%.
/// </summary>
public class Extended_Priest_5 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", "20%");
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        List<Skill> Skills = new List<Skill>();

        List<Skill> Listskill = new List<Skill>();
        Listskill.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);

        // Returning here means no B_Priest_8_S stacks are consumed when the deck is empty.
        if (Listskill.Count == 0)
        {
            return;
        }

        int Num = 2;
        if (BChar.Info.LV >= 3)
        {
            Num = 3;
        }

        if (BChar.Info.LV >= 4)
        {
            Num = 4;
        }

        foreach (var a in BattleSystem.instance.AllyList)
        {
            if (a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S))
            {
                a.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Priest_8_S).SelfStackDestroy();
                Num++;
            }
        }

        if (Listskill.Count <= Num)
        {
            Num = Listskill.Count;
        }

        Listskill = Shuffle<Skill>(Listskill);

        List<Skill> s2 = new List<Skill>();

        // Same order-keeping move-to-front as in _Oracle, keyed on IsDamage instead of the skill's
        // master.
        for (int i = 0; i < Listskill.Count; i++)
        {
            if (Listskill[i].IsDamage)
            {
                s2.Add(Listskill[i]);
                Listskill.RemoveAt(i);
                i--;
            }
        }

        Listskill.InsertRange(0, s2);


        bool Inno = false;

        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S))
        {
            Inno = true;
        }

        for (int i = 0; i < Num; i++)
        {
            // No P_PriestEx is attached here, so Del passes only this class's DrawInput.
            Skill Data = Listskill[i];
            if (Inno)
            {
                Data.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_Priest_1_Ex));
            }
            Skills.Add(Data);
        }

        if (Inno)
        {
            BChar.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_Priest_1_S);
        }

        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(Skills, Del, I2.Loc.ScriptLocalization.CharText_Pressel.OracleDraw));

    }


    /// <summary>
    /// Force-draws the pick with this class's DrawInput and schedules the same Priest_1_Ex cleanup.
    /// </summary>
    public static void Del(SkillButton Mybutton)
    {
        Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill, DrawInput);
        BattleSystem.DelayInput(Priest1ExDelete());
    }
    public static IEnumerator Priest1ExDelete()
    {
        yield return new UnityEngine.WaitForSecondsRealtime(0.2f);

        foreach (var a in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            Skill_Extended Eex = a.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_Priest_1_Ex);

            if (Eex != null)
            {
                Eex.SelfDestroy();
            }
        }
        yield return null;
    }
    public static void DrawInput(Skill skill)
    {
        foreach (var a in skill.AllExtendeds)
        {
            if (a is PriestPBase)
            {
                (a as PriestPBase).PassiveDraw = true;
            }
        }

        Skill_Extended Eex = new Skill_Extended();
        Eex.IgnoreTaunt = true;
        Eex.Traking = true;
        Eex.PlusSkillStat.HIT_DEBUFF = 20;
        Eex.PlusSkillStat.HIT_DOT = 20;
        skill.ExtendedAdd(Eex);
    }
}

public class B_Priest_5 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 25;
    }
}
public class B_Priest_6 : Buff
{
    public override void Init()
    {
        base.Init();
        BarrierHP = (int)Misc.PerToNum(Usestate_L.GetStat.reg, 60);
    }
}

public class Extended_Priest_6 : PriestPBase
{
    /// <summary>
    /// Every hit removes one random debuff, and a second one when PassiveDraw is set.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {

        Buffremove(hit);

        if(PassiveDraw)
        {
            Buffremove(hit);
        }


    }
    /// <summary>
    /// Candidates are gathered first so BuffRemove does not alter hit.Buffs while it is being
    /// enumerated. Only visible debuffs that can be disabled and are not already being destroyed
    /// qualify. One is picked at random and removed by key; with no candidates, nothing happens.
    /// </summary>
    public static void Buffremove(BattleChar hit)
    {
        List<Buff> BuffClone = new List<Buff>();

        foreach (Buff Data in hit.Buffs)
        {
            if (Data.BuffData.Debuff && Data.BuffData.Cantdisable == false && Data.BuffData.Hide == false && Data.DestroyBuff == false)
            {
                BuffClone.Add(Data);
            }
        }

        if (BuffClone.Count != 0)
        {
            hit.BuffRemove(BuffClone.Random().BuffData.Key);
        }
    }
}

public class Extended_Priest_7 : Skill_Extended
{
    /// <summary>
    /// Kept as fields because Del1 reads Skills after the selection closes. Both are cleared at
    /// each use.
    /// </summary>
    List<Skill> Listskill = new List<Skill>();
    List<Skill> Skills = new List<Skill>();
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        Listskill.Clear();
        Skills.Clear();
        Listskill.AddRange(BattleSystem.instance.AllyTeam.Skills_Deck);
        // Up to three distinct random deck skills are offered, fewer if the deck is smaller.
        int Num = 3;

        if (Listskill.Count <= Num)
        {
            Num = Listskill.Count;
        }

        for (int i = 0; i < Num; i++)
        {
            Skill Data = Listskill.Random<Skill>();
            Skills.Add(Data);
            Listskill.Remove(Data);
        }

        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(Skills, Del1, I2.Loc.ScriptLocalization.System_SkillSelect.Priest_7));

    }

    /// <summary>
    /// Drops the picked skill from the list and force-draws every other offered skill, each marked
    /// by DrawInput.
    /// </summary>
    public void Del1(SkillButton Mybutton)
    {
        Skills.Remove(Mybutton.Myskill);
        foreach (var a in Skills)
        {
            Mybutton.Myskill.Master.MyTeam.ForceDraw(a, DrawInput);
        }
    }
    public void Del2(SkillButton Mybutton)
    {
        foreach (var a in Skills)
        {
            Mybutton.Myskill.Master.MyTeam.ForceDraw(a, DrawInput);
        }
    }
    public void DrawInput(Skill skill)
    {
        foreach (var a in skill.AllExtendeds)
        {
            if (a is PriestPBase)
            {
                (a as PriestPBase).PassiveDraw = true;
            }
        }
    }
}
public class Extended_Priest_8 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)BChar.GetStat.reg).ToString());
    }
    /// <summary>
    /// Each hit casts a fresh clone of the temporary S_Priest_8_0 skill at the hit character
    /// through DelayInput. When damage was dealt and the caster has DarkPrestClothes equipped, the
    /// clone first gets that item's extension and the all_onetarget target type.
    /// </summary>
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        Skill Data = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Priest_8_0, BChar, BChar.MyTeam).CloneSkill();

        if (DMG >= 1)
        {
            if (BChar.Info.Equip.Find(x => x.itemkey == GameDataEditor.GDEItemKeys.Item_Equip_DarkPrestClothes) != null)
            {
                Data.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_DarkPrestClothes_Ex));
                Data.MySkill.Target = new GameDataEditor.GDEs_targettypeData(GameDataEditor.GDEItemKeys.s_targettype_all_onetarget);
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Data, hit));
            }
            else
            {
                BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Data, hit));
            }
        }

        else
        {
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(Data, hit));
        }

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

    }


}

public class Extended_Priest_10 : PriestPBase
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.reg * 0.6f)).ToString());
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        List<BattleChar> e = BattleSystem.instance.GetGlobalChar();

        // Heals every character in battle except the first target, enemies included, by 60% of reg.
        e.Remove(Targets[0]);

        foreach (var a in e)
        {
            a.Heal(BChar, 60, 0, 0);
        }

    }


    /// <summary>
    /// With PassiveDraw, the cost change is -1, and it resets to 0 otherwise. It is set every frame
    /// before the base updates the particle.
    /// </summary>
    public override void FixedUpdate()
    {
        if (PassiveDraw)
        {
            APChange = -1;
        }

        else
        {
            APChange = 0;
        }

        base.FixedUpdate();
    }
}

public class S_Priest_11 : Skill_Extended
{
    /// <summary>
    /// When the first target is already at 0 HP or below, the heal is forced onto it and the skill
    /// is flagged isExcept.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);

        if (Targets[0].HP <= 0)
        {
            SkillBasePlus.TargetForceHeal = true;
            MySkill.isExcept = true;
        }
    }


}
