/*
 * Pharos Assassin behaviour: an extension that fires its skill one more time per use after a short
 * delay, and a buff adding 8 crit hit per stack.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Extended_PharosAssassin_0 : Skill_Extended
{
    /// <summary>
    /// The first hit sets this flag and SkillUseSingle clears it, so only the first hit after each
    /// SkillUseSingle starts a follow-up.
    /// </summary>
    private bool flag = false;
    public IEnumerator Attack(BattleChar hit)
    {
        
        yield return new WaitForSecondsRealtime(0.5f);
        
        // If the original target died during the 0.5 second wait, the repeat goes to a random ally
        // instead.
        if (hit.IsDead)
        {
            BChar.ParticleOut(MySkill, BattleSystem.instance.AllyList.Random());
        }
        else
        {
            BChar.ParticleOut(MySkill, hit);
        }
        
    }

    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        if (flag == false)
        {
            BattleSystem.instance.StartCoroutine(Attack(hit));

            flag = true;
        }
        
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        flag = false;
    }
    
}


public class B_PharosAssassin_0 : Buff
{
    public override void Init()
    {
        PlusStat.crihit = 8 * StackNum;
    }
}
