/*
 * Skill whose own base target damage is held at 0. Its damage comes from Skill_S_Control_0_0 temp
 * skills scaled by the user's maxhp. With a single opponent on the targeted side, the target takes
 * 75% of maxhp. Otherwise the target's neighbours take 55% in one free-use hit and the target
 * takes none. Enemy neighbours come from EnemyPosNum, ally neighbours from AliveChars.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class S_Control_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        // &a and &b show the 55% and 75% amounts, truncated: maxhp 200 gives 110 and 150.
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.55f)).ToString()).Replace("&b", ((int)(BChar.GetStat.maxhp * 0.75f)).ToString());
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Reset on each FixedUpdate and at use, so the skill's own hit adds no base damage and the
        // spawned temp skills carry it instead.
        SkillBasePlus.Target_BaseDMG = 0;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        SkillBasePlus.Target_BaseDMG = 0;

        if (Targets[0].Info.Ally == false)
        {
            // The enemy side is judged by EnemyList.Count; with one enemy, the target takes the
            // 75% hit and there are no neighbours.
            if (BattleSystem.instance.EnemyList.Count == 1)
            {
                Skill SkillD2 = Skill.TempSkill(GDEItemKeys.Skill_S_Control_0_0, BChar, BChar.MyTeam);
                // The damage values go on the temp skill's first extension, so Skill_S_Control_0_0
                // must have at least one.
                SkillD2.AllExtendeds[0].IsDamage = true;
                SkillD2.AllExtendeds[0].SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.75f);
                BChar.ParticleOut(SkillD2, Targets[0]);
            }
            else
            {
                int mypos = 0;
                // EnemyPosNum returns the ordered list and writes the target's index into mypos.
                var EnemyList = ((BattleEnemy)Targets[0]).EnemyPosNum(out mypos);

                List<BattleChar> HitList = new List<BattleChar>();

                // Neighbours are the entries just before and after mypos: with 4 enemies, mypos 0
                // hits only index 1, and mypos 3 hits only index 2.
                if (mypos != 0)
                {
                    HitList.Add(EnemyList[mypos - 1]);
                }
                if (EnemyList.Count > mypos + 1)
                {
                    HitList.Add(EnemyList[mypos + 1]);
                }

                // Both neighbours are hit by one ParticleOut on the list. A lone entry yields an
                // empty list and no hit.
                if (HitList.Count > 0)
                {
                    Skill SkillD3 = Skill.TempSkill(GDEItemKeys.Skill_S_Control_0_0, BChar, BChar.MyTeam);
                    SkillD3.AllExtendeds[0].IsDamage = true;
                    SkillD3.FreeUse = true;
                    SkillD3.AllExtendeds[0].SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.55f);

                    BChar.ParticleOut(SkillD3, HitList);
                }
            }
        }
        else
        {
            // The ally side is judged by AliveChars, so a lone living ally takes the 75% hit.
            if (BattleSystem.instance.AllyTeam.AliveChars.Count == 1)
            {
                Skill SkillD2 = Skill.TempSkill(GDEItemKeys.Skill_S_Control_0_0, BChar, BChar.MyTeam);
                SkillD2.AllExtendeds[0].IsDamage = true;
                SkillD2.AllExtendeds[0].SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.75f);
                BChar.ParticleOut(SkillD2, Targets[0]);
            }
            else
            {
                int mypos = 0;
                // The index and the neighbours both come from AliveChars.
                for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars.Count; ++i)
                {
                    // If Targets[0] is not among AliveChars, mypos stays 0 and only the second
                    // living ally is hit.
                    if (BattleSystem.instance.AllyTeam.AliveChars[i] == Targets[0])
                    {
                        mypos = i;
                    }
                }

                // Despite its name, this holds the living allies.
                var EnemyList = BattleSystem.instance.AllyTeam.AliveChars;

                List<BattleChar> HitList = new List<BattleChar> ();

                if (mypos != 0)
                {
                    HitList.Add(EnemyList[mypos - 1]);
                }
                if (EnemyList.Count > mypos + 1)
                {
                    HitList.Add(EnemyList[mypos + 1]);
                }

                if (HitList.Count > 0)
                {
                    Skill SkillD3 = Skill.TempSkill(GDEItemKeys.Skill_S_Control_0_0, BChar, BChar.MyTeam);
                    SkillD3.AllExtendeds[0].IsDamage = true;
                    SkillD3.FreeUse = true;
                    // maxhp 150 gives (int)82.5 = 82 per neighbour.
                    SkillD3.AllExtendeds[0].SkillBasePlus.Target_BaseDMG = (int)(BChar.GetStat.maxhp * 0.55f);

                    BChar.ParticleOut(SkillD3, HitList);
                }
            }
        }
    }
}
