/*
 * One-shot counter buff: when an opposing skill without PlusHit hits or misses the holder, the
 * buff removes itself, queues Wait and then a forced Revenge attack on that skill's user; Hit and
 * Dodge share this logic.
 */
using GameDataEditor;
using System.Collections;
using UnityEngine;

public class B_Revenger : Buff, IP_Hit, IP_Dodge
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally && !SP.SkillData.PlusHit)
        {
            // Removing the buff first means each buff answers only one attack.
            SelfDestroy();
            Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Revenge, BChar, BChar.MyTeam);
            skill.FreeUse = true;
            // Because both handlers skip PlusHit skills, marking the counter PlusHit stops it from
            // triggering a Revenger counter in return.
            skill.PlusHit = true;
            BattleSystem.DelayInput(Wait());
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, SP.UseStatus, false, false, true));
        }
    }
    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally && !SP.SkillData.PlusHit)
        {
            SelfDestroy();
            Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_Revenge, BChar, BChar.MyTeam);
            skill.FreeUse = true;
            skill.PlusHit = true;
            BattleSystem.DelayInput(Wait());
            BattleSystem.DelayInput(BattleSystem.instance.ForceAction(skill, SP.UseStatus, false, false, true));
        }
    }
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.5f);
    }
}
