/*
 * After its skill resolves, sweeps the team's Skills. It removes each Azar_Ex_0 extension and
 * wastes each skill whose data has UseAp 0. Each removal or waste queues one volley of
 * Skill_S_Azar_2_Plus at all enemies. Each wasted Skill_S_Azar_P_0 adds one card to the draw.
 * Extended_Cri100 gives a volley's hits 100 cri when only one enemy remains.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class Extended_Azar_2 : Skill_Extended
{
    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        // Counts are per event, not per skill: a skill with Azar_Ex_0 and UseAp 0 adds 2 to
        // DestroyNum.
        int DestroyNum = 0;
        int Convert = 0;
        List<Skill> allSkills = new List<Skill>();
        // Iterating a copy keeps the foreach valid even if SelfDestroy or UseWaste changes
        // MyTeam.Skills during the loop.
        allSkills.AddRange(BChar.MyTeam.Skills); // 복사본 생성

        foreach (Skill skill in allSkills) // 복사본을 순회
        {
            // 디스트로이
            if (skill.ExtendedFind("Azar_Ex_0", false) != null)
            {
                DestroyNum++;
                skill.ExtendedFind("Azar_Ex_0", false).SelfDestroy();
            }
            // pp변환
            if(skill.MySkill.UseAp == 0)
            {
                skill.MyButton.UseWaste();
                DestroyNum++;
                if(skill.MySkill.KeyID == GDEItemKeys.Skill_S_Azar_P_0)
                {
                    Convert++;
                }
            }
        }

        // The 0.15 second wait is queued ahead of the volleys.
        BattleSystem.DelayInput(Wait());

        for (int i = 0; i < DestroyNum; i++)
        {
            BattleSystem.DelayInput(Effect());
        }

        // The draw runs at once, not through the delay queue: 2 wasted Skill_S_Azar_P_0 cards draw
        // 2.
        BattleSystem.instance.AllyTeam.Draw(Convert);
    }

    public System.Collections.IEnumerator Effect()
    {
        // 전체공격
        for (int i = 0; i < BattleSystem.instance.EnemyList.Count; ++i)
        {
            Skill Illusion_Skill = new Skill();
            Illusion_Skill.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_2_Plus), BChar, BChar.MyTeam);
            // The enemy count is read when the volley runs, not when it was queued, so earlier
            // volleys can change whether this one gets the bonus.
            if (BattleSystem.instance.EnemyList.Count == 1)
            {
                Illusion_Skill.ExtendedAdd_Battle(new Extended_Cri100());
            }
            Illusion_Skill.PlusHit = true;
            BChar.ParticleOut(Illusion_Skill, BattleSystem.instance.EnemyList[i]);
        }
        // All enemies are hit together, then there is a 0.1 second pause before the coroutine
        // ends.
        yield return new WaitForSeconds(0.1f);
    }

    public System.Collections.IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.15f);
    }
}

public class Extended_Cri100 : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        PlusSkillStat.cri = 100;
    }
}
