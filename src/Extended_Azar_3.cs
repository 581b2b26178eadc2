/*
 * On use, counts the team's skills that carry Azar_Ex_0 and queues that many Skill_S_Azar_3_Plus
 * hits on the first target, fired from the user.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

public class Extended_Azar_3 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // The count is taken at use time, so marks added or removed while the effect waits do not
        // change it.
        int PP_CardNum = 0;
        foreach (Skill skill in BChar.MyTeam.Skills)
        {
            if (skill.ExtendedFind("Azar_Ex_0", false) != null)
            {
                PP_CardNum++;
            }
        }

        BattleSystem.DelayInput(Effect(Targets[0], PP_CardNum));
    }

    public System.Collections.IEnumerator Effect(BattleChar Target, int Count)
    {
        // There is a 0.6 second lead-in, then 0.07 seconds after each hit: 3 marked skills fire at
        // 0.6, 0.67 and 0.74 seconds.
        yield return new WaitForSeconds(0.6f);

        for (int i = 0; i < Count; i++)
        {
            Skill Illusion_Skill = new Skill();
            Illusion_Skill.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_3_Plus), BChar, BChar.MyTeam);
            Illusion_Skill.PlusHit = true;
            BChar.ParticleOut(Illusion_Skill, Target);
            yield return new WaitForSeconds(0.07f);
        }
    }
}
