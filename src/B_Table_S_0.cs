/*
 * A stance buff that removes Buff_B_Table_S_1 on Awake, so the two stances never coexist. On each
 * hit, the holder answers the attacker with a copy of its first skill.
 */
using UnityEngine;
public class B_Table_S_0 : Buff, IP_Awake, IP_Hit
{
    public void Awake()
    {
        if (BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Table_S_1))
        {
            BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Table_S_1).SelfDestroy();
        }
    }
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // Hits that are already follow-ups are ignored. Because the copy is marked PlusHit, it
        // cannot set off another answer.
        if (!SP.SkillData.PlusHit)
        {
            Skill skill = BChar.Skills[0].CloneSkill();
            skill.PlusHit = true;
            BChar.ParticleOut(skill, SP.UseStatus);
        }
    }
}
