/*
 * On use, wastes every other ally skill with AP 0, then draws one card per wasted skill plus one.
 * Each drawn card that is not Skill_S_Azar_7 gets Extended_Azar_7_0, which sets APChange to -99
 * and NotCount.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

public class Extended_Azar_7 : Skill_Extended
{
    public override void SkillUseSingleAfter(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingleAfter(SkillD, Targets);
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Num starts at 1, so wasting 2 skills leads to 3 draws.
        int Num = 1;
        List<Skill> allSkills = new List<Skill>();
        // Iterating a copy keeps the foreach valid even if Waste changes the Skills list.
        allSkills.AddRange(BattleSystem.instance.AllyTeam.Skills); // 복사본 생성

        foreach (Skill skill in allSkills) // 복사본을 순회
        {
            if(skill.AP == 0 && skill != MySkill)
            {
                Num++;
                skill.MyButton.Waste();
            }
        }
        // PP카드 소환
        BattleSystem.DelayInput(Effect(Num));
    }

    public System.Collections.IEnumerator Effect(int num)
    {
        for (int i = 0; i < num; i++)
        {
            // Each draw waits for the previous _Draw coroutine, so the draws run one after another
            // and Drawinput sees each card.
            yield return BattleSystem.instance.StartCoroutine(BChar.MyTeam._Draw(Drawinput));
        }
    }

    public void Drawinput(Skill skill)
    {
        if (skill.MySkill.KeyID != GDEItemKeys.Skill_S_Azar_7)
        {
            skill.ExtendedAdd(new Extended_Azar_7_0());
        }
    }
}

public class Extended_Azar_7_0 : Skill_Extended
{
    public override void Init()
    {
        base.Init();

        APChange = -99;
        NotCount = true;
    }
}
