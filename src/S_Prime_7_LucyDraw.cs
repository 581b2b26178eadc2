/*
 * Draws one card, then pools non-disposable healing skills that belong to the first target or are
 * public. It picks three distinct skills from the pool and offers them as temporary cards, and Del
 * adds the chosen one to the team.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using GameDataEditor;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;
using Spine.Unity;
using Spine;
#region 소환수
public class S_Prime_7_LucyDraw : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        BattleSystem.instance.AllyTeam.Draw();

        List<Skill> SkillList = new List<Skill>();

        List<GDESkillData> AllCharSkill = new List<GDESkillData>();//전체 캐릭터 스킬
        List<GDESkillData> SelectCharSkill = new List<GDESkillData>();

        foreach(GDESkillData AA in PlayData.ALLSKILLLIST)
        {
            // Skills whose User is the target are added twice, doubling their odds against public
            // skills.
            if (AA.User == Targets[0].Info.KeyData || AA.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
            {
                if (!AA.Disposable)
                {
                    if (AA.Effect_Target.HEAL_Base >= 1 || AA.Effect_Target.HEAL_Per >= 1 || AA.HealSkill)
                    {
                        AllCharSkill.Add(AA);

                        if (AA.User == Targets[0].Info.KeyData)
                        {
                            AllCharSkill.Add(AA);
                        }
                    }
                }
            }
        }

        for (int i = 0; i < 3; i++)
        {
            GDESkillData Sand = AllCharSkill.Random();
            // A skill appears at most twice in the pool, so three removals clear every copy of the
            // pick and the three choices differ.
            AllCharSkill.Remove(Sand);
            AllCharSkill.Remove(Sand);
            AllCharSkill.Remove(Sand);

            SelectCharSkill.Add(Sand);
        }

        for (int i = 0; i < 3; i++)
        {
            // Each card is created for the target character, owned by the user's team and marked
            // isExcept.
            Skill NewSkill = Skill.TempSkill(SelectCharSkill[i].KeyID, Targets[0], BChar.MyTeam);
            NewSkill.isExcept = true;
            SkillList.Add(NewSkill);
        }
        // The choice is enqueued on EffectDelays, behind any effects already waiting there.
        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(SkillList,Del, ScriptLocalization.System_SkillSelect.CreateSkill,false,true));
    }

    public void Del(SkillButton Mybutton)
    {
        BattleSystem.instance.AllyTeam.Add(Mybutton.Myskill);
    }
}

#endregion
