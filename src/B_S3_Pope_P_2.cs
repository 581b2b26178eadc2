/*
 * Puts a stun flag on the holder and, on each player turn, forces it to cast one of its damaging
 * skills at a random entry of AllyList. The forced copy carries
 * Skill_Extended_B_S3_Boss_Pope_P_0_2 so it can be found later. A damaging hit from an ally-side
 * character removes one stack and scraps every queued cast with that tag; each turn end removes
 * one stack too. Text_PharosLeader lines play on first awake (index 0), on removal before the
 * battle ends (index 1) and on kills (index 2).
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
//적 군단장 세 번째 페이지 - 조안나
public class B_S3_Pope_P_2 : Buff , IP_Hit, IP_PlayerTurn, IP_Kill, IP_SkillUse_Target, IP_TurnEnd
{
    public B_S3_Pope_P_2() : base()
    {
    }

    public override void Init()
    {
        base.Init();
        PlusStat.Stun = true;
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (SP.SkillData.IsDamage&&SP.SkillData.Master.Info.Ally)
        {
            SelfStackDestroy();
            // Scans the cast queue for forced casts made by Attack, discarding each one through
            // the action window and then removing it from the list.
            for (int i = 0; i < BattleSystem.instance.CastSkills.Count; i++)
            {
                if (BattleSystem.instance.CastSkills[i].skill.ExtendedFind("Skill_Extended_B_S3_Boss_Pope_P_0_2") != null)
                {
                    BattleSystem.instance.ActWindow.CastingWaste(BattleSystem.instance.CastSkills[i].skill);
                    BattleSystem.instance.CastSkills.RemoveAt(i);
                }
            }
        }
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public void Turn()
    {
        Attack(BChar);
    }

    /// <summary>
    /// Static and takes the character as a parameter; the first candidates are the character's own
    /// damaging skills.
    /// </summary>
    public static void Attack(BattleChar BChar)
    {
        List<Skill> list1 = new List<Skill>();
        foreach (Skill sk11 in BChar.Skills)
        {
            if (sk11.Master == BChar&&sk11.IsDamage)
            {
                list1.Add(sk11);
            }
        }
        // Fallback when no such skill exists: a random non-disposable entry of ALLSKILLLIST whose
        // User is this character, with DMG_Per of at least 1 and UseAp of at least 1.
        if (list1.Count == 0)
        {
            List<GDESkillData> gdes = new List<GDESkillData>();
            foreach (var item in PlayData.ALLSKILLLIST)
            {
                if (item.User == BChar.Info.KeyData&&!item.Disposable&& item.Effect_Target.DMG_Per >= 1&&item.UseAp>=1)
                {
                    gdes.Add(item);
                }
            }
            Skill skilltemp = Skill.TempSkill(gdes.Random().Key, BChar, BChar.MyTeam);
            list1.Add(skilltemp);
        }
        Skill sel = list1.Random();
        sel = sel.CloneSkill(true, BChar);
        sel._Counting = sel.AP+1;
        // The tag lets Hit find this cast in CastSkills and cancel it.
        sel.ExtendedAdd(new Skill_Extended_B_S3_Boss_Pope_P_0_2());
        BattleSystem.DelayInput(BattleSystem.instance.ForceAction(sel, BattleSystem.instance.AllyList.Random(),false,true));
    }

    public void KillEffect(SkillParticle SP)
    {
        BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BChar, BChar.Info.GetData.Text_PharosLeader[2],true));
    }

    public override void SelfdestroyPlus()
    {
        base.SelfdestroyPlus();
        // The removal line is skipped once the battle has ended.
        if (!BattleSystem.instance.BattleEndBool)
        {
            BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BChar, BChar.Info.GetData.Text_PharosLeader[1],true));
        }
    }

    public override void BuffOneAwake()
    {
        BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BChar, BChar.Info.GetData.Text_PharosLeader[0],true));
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // Shows the kill line when a damaging hit leaves an ally at 0 HP or lower.
        if (hit.Info.Ally&&SP.SkillData.IsDamage&& hit.HP <= 0)
        {
            BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BChar, BChar.Info.GetData.Text_PharosLeader[2],true));
        }
    }

    public void TurnEnd()
    {
        SelfStackDestroy();
    }
}
