/*
 * Buff that adds 33 def while held. On a hit dealing 1 or more damage, it calls SelfStackDestroy
 * and fires Skill_S_Azar_2_Plus from the holder at each enemy in EnemyList.
 */
using UnityEngine;

public class B_Azar_T_4 : Buff, IP_Hit
{
    public override string DescExtended()
    {
        // The description shows 45% of atk plus 1, truncated: atk 20 gives 20 * 0.45 + 1 = 10.
        return base.DescExtended().Replace("&a", ((int)(BChar.GetStat.atk * 0.45f + 1)).ToString());
    }
    public override void Init()
    {
        base.Init();
        PlusStat.def = 33;
    }
    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        // A hit for 0 damage leaves the buff in place and fires nothing.
        if (Dmg >= 1)
        {
            this.SelfStackDestroy();

            for (int i = 0; i < BattleSystem.instance.EnemyList.Count; ++i)
            {
                Skill Illusion_Skill = new Skill();
                Illusion_Skill.Init(new GameDataEditor.GDESkillData(GameDataEditor.GDEItemKeys.Skill_S_Azar_2_Plus), BChar, BChar.MyTeam);
                Illusion_Skill.PlusHit = true;
                BChar.ParticleOut(Illusion_Skill, BattleSystem.instance.EnemyList[i]);
            }
        }
    }
}
