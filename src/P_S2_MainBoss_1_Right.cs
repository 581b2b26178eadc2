/*
 * Passive of the right boss half: it keeps the shared-HP link and adds the right-side debuff to
 * each character it hits.
 */
using UnityEngine;

//리치  적 마지막 보스 첫 페이지 - 릴라,리치
public class P_S2_MainBoss_1_Right : P_S2_MainBoss_1, IP_SkillUse_Target
{
    public P_S2_MainBoss_1_Right() : base()
    {
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        hit.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_S2_Mainboss_1_RightDebuf, BChar, false, 0, false, -1, false);
    }
}
