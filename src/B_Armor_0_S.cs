/*
 * Buff that makes its holder counterattack when a CounterEnable skill from the other side hits it
 * or is dodged by it. Both handlers build the same casting: a temporary Skill_S_Armor_1 owned by
 * the holder, aimed back at the attacker, flagged PlusHit, and run through the enemy
 * counter-attack coroutine.
 */
using UnityEngine;


public class B_Armor_0_S : Buff, IP_Hit, IP_Dodge
{
    public B_Armor_0_S()
    {

    }

    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        // Same-side attacks and skills that disallow counters are ignored.
        if(SP.UseStatus.Info.Ally != this.BChar.Info.Ally)
            if (SP.SkillData.CounterEnable == true)
            {
                CastingSkill a = new CastingSkill();
                a.skill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Armor_1, this.BChar, this.BChar.MyTeam);
                a.Target = SP.UseStatus;
                a.Usestate = this.BChar;
                a.skill.PlusHit = true;
                BattleSystem.instance.StartCoroutine(BattleSystem.instance.EnemyCounterAttack(a));
            }
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri )
    {
        if (SP.UseStatus.Info.Ally != this.BChar.Info.Ally)
            if (SP.SkillData.CounterEnable == true)
            {
                CastingSkill a = new CastingSkill();
                a.skill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Armor_1, this.BChar, this.BChar.MyTeam);
                a.Target = SP.UseStatus;
                a.Usestate = this.BChar;
                a.skill.PlusHit = true;
                BattleSystem.instance.StartCoroutine(BattleSystem.instance.EnemyCounterAttack(a));
            }
    }
}
