/*
 * Counterpart of B_Table_S_0: it removes that buff on Awake. It answers only hits from the
 * opposing side, using a PlusHit copy of the holder's second skill.
 */
using UnityEngine;
public class B_Table_S_1 : Buff, IP_Awake, IP_Hit
{
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // The PlusHit check stops a counter from triggering another counter.
        if (SP.UseStatus.Info.Ally != BChar.Info.Ally && !SP.SkillData.PlusHit)
        {
            Skill skill = BChar.Skills[1].CloneSkill();
            skill.PlusHit = true;
            BChar.ParticleOut(skill, SP.UseStatus);
        }
    }

    public void Awake()
    {
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Table_S_0))
        {
            BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Table_S_0).SelfDestroy();
        }
    }
}
