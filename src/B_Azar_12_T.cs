/*
 * Buff that reacts when its team uses a skill whose first target is an enemy. For each target it
 * queues a delayed extra hit of Skill_S_Azar_2_Plus, fired from the buff holder.
 */
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;

public class B_Azar_12_T : Buff, IP_SkillUse_Team_Target
{
    public System.Collections.IEnumerator Effect(BattleChar Target)
    {
        // Waits 0.06 seconds before building the extra hit.
        yield return new UnityEngine.WaitForSeconds(0.06f);

        Skill Illusion_Skill = new Skill();
        Illusion_Skill.Init(new GDESkillData(GDEItemKeys.Skill_S_Azar_2_Plus), BChar, BChar.MyTeam);
        Illusion_Skill.PlusHit = true;
        BChar.ParticleOut(Illusion_Skill, Target);

    }

    public void SkillUseTeam_Target(Skill skill, List<BattleChar> Targets)
    {
        // Only Targets[0] decides the side, so the whole list is treated as enemies when the first
        // entry is one.
        if (Targets[0].Info.Ally == false)
        {
            foreach (BattleChar target in Targets)
            {
                BattleSystem.DelayInput(Effect(target));
            }
        }
    }
}
