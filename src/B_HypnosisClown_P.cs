/*
 * Hypnosis clown effect. The buff flips its State on each player turn. While State is true, ally
 * hand skills at even positions get a HypnosisClown_Ex tag; while false, odd positions do. A
 * tagged skill draws two cards when used.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class B_HypnosisClown_P : Buff, IP_PlayerTurn
{
    public bool State = false;

    public B_HypnosisClown_P()
    {

    }

    public void Turn()
    {
        // A hand of five with State true has positions 0, 2 and 4 tagged. After the flip, those
        // tags remove themselves and positions 1 and 3 get tagged.
        State = !State;
    }

    public override void FixedUpdate()
    {
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (State)
            {
                if (i % 2 == 0)
                {
                    // The find check keeps a skill from getting two tags while the buff re-checks
                    // every frame.
                    if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind_DataName(GDEItemKeys.SkillExtended_HypnosisClown_Ex) == null)
                    {
                        (BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_HypnosisClown_Ex)) as HypnosisClown_Ex).MainBuff = this;
                    }
                }
            }
            else
            {
                if (i % 2 != 0)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[i].ExtendedFind_DataName(GDEItemKeys.SkillExtended_HypnosisClown_Ex) == null)
                    {
                        (BattleSystem.instance.AllyTeam.Skills[i].ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_HypnosisClown_Ex)) as HypnosisClown_Ex).MainBuff = this;
                    }
                }
            }
        }
    }
}

public class HypnosisClown_Ex : Skill_Extended
{
    /// <summary>
    /// Linked when the tag is created. It is used to see whether the buff still exists and which
    /// positions it currently tags.
    /// </summary>
    public B_HypnosisClown_P MainBuff;

    public HypnosisClown_Ex()
    {

    }

    public override void FixedUpdate()
    {
        // The tag removes itself once the buff is gone or destroyed, or once the buff's bearer is
        // dead.
        if (MainBuff == null || MainBuff.DestroyBuff || MainBuff.Usestate_L.IsDead)
        {
            SelfDestroy();
        }
        base.FixedUpdate();


        // Finds this skill's current hand position. If the skill is not in the hand, num stays 0
        // and the skill is treated as even.
        int num = 0;
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i] == MySkill)
            {
                num = i;
            }
        }
        // The tag drops when its position's parity no longer matches State, such as after a turn
        // flip or after cards shift.
        if (!MainBuff.State)
        {
            if (num % 2 == 0)
            {
                SelfDestroy();
            }
        }
        else
        {
            if (num % 2 != 0)
            {
                SelfDestroy();
            }
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Each use of a tagged skill draws two cards for the ally team.
        BattleSystem.instance.AllyTeam.Draw(2);
    }
}
