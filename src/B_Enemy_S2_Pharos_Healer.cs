/*
 * Healer enemy skill extensions. Each hit of T_2_0 heals the user by 50 and attaches
 * PharosHealer_Ex_0 to one random hand skill owned by the hit ally. T_2_1 runs when that extension
 * is set up: it sets the particle, adds 2 to the skill's Counting and sets NotChuck.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Extended_PharosHealer_T_2_0 : Skill_Extended
{
    public Extended_PharosHealer_T_2_0()
    {

    }
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        BChar.Heal(BChar, 50);

        // The tagging is skipped when there is no hit character. The heal above still happens.
        if (hit)
        {
            List<Skill> MySkill = new List<Skill>();
            foreach (Skill TeamSkill in BattleSystem.instance.AllyTeam.Skills)
            {
                if (TeamSkill.Master == hit)
                {
                    MySkill.Add(TeamSkill);
                }
            }
            // A hit ally with no skills in hand gets no tag, which avoids calling Random on an
            // empty list.
            if (MySkill.Count != 0)
                MySkill.Random().ExtendedAdd(DataToExtended(GDEItemKeys.SkillExtended_PharosHealer_Ex_0));
        }
    }
}
public class Extended_PharosHealer_T_2_1 : Skill_Extended
{
    public Extended_PharosHealer_T_2_1()
    {

    }
    public override void Init()
    {
        base.Init();
        SkillParticleObject = new GDESkillExtendedData(GDEItemKeys.SkillExtended_PharosHealer_Ex_0).Particle;
        MySkill.Counting += 2;
        MySkill.NotChuck = true;
    }
}
