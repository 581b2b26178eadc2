/*
 * Skill extensions and a buff for the golem fight. The golem passive attaches P_0 and P_1 tags to
 * ally hand skills, and the golem's Skill_S_Golem_3 clears the P_0 tags.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;

public class Extended_Golem_P_0 : Skill_Extended
{
    public Extended_Golem_P_0()
    {

    }

    /// <summary>
    /// Marks the tagged skill as waste before base.Init runs. It also sets AutoDelete to 1 and uses
    /// the Golem_Ex_0 particle.
    /// </summary>
    public override void Init()
    {
        MySkill.IsWaste = true;
        base.Init();
        MySkill.AutoDelete = 1;
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Golem_Ex_0).Particle;
    }
}

public class Extended_Golem_3 : Skill_Extended
{
    public Extended_Golem_3()
    {

    }

    /// <summary>
    /// Deletes every ally hand skill that carries an Extended_Golem_P_0 tag.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        for (int i = 0; i < BChar.BattleInfo.AllyTeam.Skills.Count; i++)
        {
            foreach (Skill_Extended TmpE in BChar.BattleInfo.AllyTeam.Skills[i].AllExtendeds)
            {
                if (TmpE is Extended_Golem_P_0)
                {
                    BChar.BattleInfo.AllyTeam.Skills[i].Delete();
                    // Steps the index back so that slot i is checked again after Delete, then the
                    // break leaves the inner loop.
                    i--;
                    break;
                }
            }
        }
    }
}

public class Extended_Golem_0 : Skill_Extended
{
    public Extended_Golem_0()
    {

    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
    }
}

public class Extended_Golem_P_1 : Skill_Extended
{
    public Extended_Golem_P_1()
    {

    }

    public override void Init()
    {
        MySkill.AutoDelete = 1;
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_Golem_Ex_1).Particle;
    }

    /// <summary>
    /// When used, it offers the player up to three distinct cards and adds the chosen one to the
    /// hand. Each card is drawn from the non-disposable skills of party members who are not
    /// incapacitated.
    /// </summary>
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<GDESkillData> DataList = new List<GDESkillData>();
        foreach (GDESkillData SD in PlayData.ALLSKILLLIST)
        {
            if (!SD.Disposable)
            {
                foreach (Character Cha in PlayData.TSavedata.Party)
                {
                    if (!Cha.Incapacitated && SD.User == Cha.KeyData)
                    {
                        DataList.Add(SD);
                        break;
                    }
                }
            }
        }

        List<Skill> CardDecks = new List<Skill>();
        // Each pick becomes a temporary skill for the matching living battle character, with one
        // less AP and isExcept set. A pick with no living owner is not counted and the draw
        // repeats. An empty pool leaves the three passes with nothing to add.
        for (int i = 0; i < 3; i++)
        {
            if (DataList.Count != 0)
            {
                GDESkillData SD = DataList.Random();

                Skill TempSkillD = null;
                foreach (BattleChar ChaB in BChar.MyTeam.GetAliveChars())
                {
                    if (SD.User == ChaB.Info.KeyData)
                    {
                        TempSkillD = Skill.TempSkill(SD.Key, ChaB, BChar.MyTeam);
                        TempSkillD._AP--;
                        TempSkillD.isExcept = true;
                        break;
                    }
                }

                if (TempSkillD == null)
                {
                    i--;
                    continue;
                }

                DataList.Remove(SD);
                CardDecks.Add(TempSkillD);
            }
        }

        // The golem's Golem_0 line is shown only the first time in a battle, tracked by
        // golemSkillFlag on its P_Golem_0 passive. The break stops at the first enemy that holds
        // that passive.
        bool flag = true;
        foreach (BattleEnemy be in BChar.BattleInfo.EnemyList)
        {
            if (be.BuffFind(GDEItemKeys.Buff_B_Golem_P))
            {
                flag = (be.BuffReturn(GDEItemKeys.Buff_B_Golem_P) as P_Golem_0).golemSkillFlag;
                if (!flag)
                {
                    BattleSystem.DelayInput(BattleText.InstBattleText_Co(be.MyUIObject.custom.Head.transform.position, ScriptLocalization.CharText_Enemy.Golem_0));
                    (be.BuffReturn(GDEItemKeys.Buff_B_Golem_P) as P_Golem_0).golemSkillFlag = true;
                }
                break;
            }
        }

        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(CardDecks, Del, ScriptLocalization.System_SkillSelect.CreateSkill, false, true));
    }

    /// <summary>
    /// Puts the chosen card into the hand of the team that owns the extension's character.
    /// </summary>
    public void Del(SkillButton Mybutton)
    {
        BChar.MyTeam.Add(Mybutton.Myskill, true);
    }
}
/// <summary>
/// Golem buff worth 25 damage per stack, for example 50 at 2 stacks. The bonus applies from the use
/// of Skill_S_Golem_3 until the next player turn sets it back to 0.
/// </summary>
public class B_Golem_S_0 : Buff, IP_PlayerTurn, IP_SkillUse_User
{
    public B_Golem_S_0()
    {

    }

    public override string DescExtended()
    {
            // The &a placeholder in the description shows the same StackNum × 25 value.
            return base.DescExtended().Replace("&a", (StackNum * 25).ToString());
    }

    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (SkillD.MySkill.KeyID == GDEItemKeys.Skill_S_Golem_3)
        {
            PlusPerStat.Damage = StackNum * 25;
        }
    }

    public void Turn()
    {
        PlusPerStat.Damage = 0;
    }
}
