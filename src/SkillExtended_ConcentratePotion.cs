/*
 * Draw and barrier skill effects. The concentrate potions pull a skill owned by the hit character
 * into their team via ForceDraw, either at random or through a selection window. The barrier
 * machines add a fixed amount to the party barrier of the first target's team.
 */
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class Extended_ConcentratePotion : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        List<Skill> skills = new List<Skill>();

        foreach (Skill sk in hit.MyTeam.Skills_Deck)
        {
            if (sk.Master == hit)
            {
                skills.Add(sk);
            }
        }

        // The used deck is searched only when the deck holds none of the target's skills. If
        // neither holds any, nothing is drawn.
        if (skills.Count == 0)
        {
            foreach (Skill sk in hit.MyTeam.Skills_UsedDeck)
            {
                if (sk.Master == hit)
                {
                    skills.Add(sk);
                }
            }
        }

        if (skills.Count == 0)
            return;

        Skill CLS = skills.Random();

        hit.MyTeam.ForceDraw(CLS);
    }
}


public class Extended_SmallBarrierMachine : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Needs at least one target. It adds 12, against 24 for Extended_BarrierMachine.
        Targets[0].MyTeam.partybarrier.BarrierHP += 12;

    }

}

public class Extended_BarrierMachine : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        Targets[0].MyTeam.partybarrier.BarrierHP += 24;
    }

}


public class Extended_GreaterConcentratePotion : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        List<Skill> skills = new List<Skill>();
        foreach (Skill sk in hit.MyTeam.Skills_Deck)
        {
            if (sk.Master == hit)
            {
                skills.Add(sk);
            }
        }

        foreach (Skill sk in hit.MyTeam.Skills_UsedDeck)
        {
            if (sk.Master == hit)
            {
                skills.Add(sk);
            }
        }

        // Pools the target's skills from both decks and queues a selection window on EffectDelays.
        // Del receives the chosen button.
        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(skills, Del, ScriptLocalization.System_SkillSelect.DrawSkill, false,true,true));
    }
    public void Del(SkillButton Mybutton)
    {
        // Every offered skill has the hit character as Master, so this draws into that character's
        // team.
        Mybutton.Myskill.Master.MyTeam.ForceDraw(Mybutton.Myskill);
    }

}
