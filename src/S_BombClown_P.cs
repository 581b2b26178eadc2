/*
 * Boss skill extension that rolls one AP value when the cast is enqueued, or two distinct values
 * when SaveManager.Difficalty is 2. On use, it fires a Skill_S_BombClown_P_PlusHit at a random
 * living ally for each matching non-bomb card in the allies' hand. FixedUpdate copies the rolled
 * values to P_BombClown_0 for display. With two values, FixedUpdate also flips APChange between
 * them once a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class S_BombClown_P : Skill_Extended
{
    public int ApChange1;
    /// <summary>
    /// -1 means there is no second value, and FixedUpdate relies on this to leave Ap2On unset.
    /// </summary>
    public int ApChange2 = -1;
    float updatetime;
    public bool Switch;
    public P_BombClown_0 MainPassive;

    public bool AP2On;
    public bool BombFun;
    public S_BombClown_P()
    {

    }

    public override string DescExtended(string desc)
    {
        // &a becomes 120% of attack, truncated; for example, atk 13 gives 15.
        return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 1.2f)).ToString());
    }

    public override void EnemyCastEnqueueInit()
    {
        BombFun = false;
        // Integer Random.Range(0, 4) yields 0 to 3.
        ApChange1 = Random.Range(0, 4);
        if(MainPassive == null && this.BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_P_BombClown_0,false) == true)
        {
            MainPassive = this.BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_P_BombClown_0, false) as P_BombClown_0;
        }
        if (SaveManager.Difficalty == 2)
        {
            AP2On = true;
            if (AP2On == true)
            {
                // Re-rolls until the second value differs. For example, with ApChange1 at 2, rolls
                // of 2, 2, 0 give ApChange2 0.
                while (true)
                {
                    ApChange2 = Random.Range(0, 4);
                    if (ApChange1 != ApChange2)
                    {
                        break;
                    }
                }
            }
        }
        // The displayed APChange starts at the first value.
        APChange = ApChange1;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (MainPassive == null)
        {
            MainPassive = this.BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_P_BombClown_0, false) as P_BombClown_0;
        }
        MainPassive.On = true;
        MainPassive.AP1 = ApChange1; 
        MainPassive.AP2 = ApChange2;
        if (ApChange2 >= 0)
        {
            MainPassive.Ap2On = true;
        }
        // updatetime accumulates frame time, and each full second Switch flips, so APChange
        // alternates between ApChange2 and ApChange1.
        if (AP2On == true)
        {
            updatetime += Time.deltaTime;
            if (updatetime >= 1)
            {
                updatetime = 0;
                Switch = !Switch;
                if (Switch == true)
                {
                    APChange = ApChange2;
                }
                else
                {
                    APChange = ApChange1;
                }
            }
        }
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        
        foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills)
        {
            if (skill.MySkill.KeyID != GameDataEditor.GDEItemKeys.Skill_S_BombClown_B_0)
            {
                // Bomb cards are skipped. Each match queues its own Boom, so three matching cards
                // give three hits, and BombFun keeps the bomb sound to the first one.
                if (skill.AP == ApChange1)
                {
                    BattleSystem.DelayInput(this.Boom());
                }
                if(this.AP2On == true)
                    if (skill.AP == ApChange2)
                    {
                        BattleSystem.DelayInput(this.Boom());
                    }
            }
        }
    }

    public IEnumerator Boom()
    {
        if (BombFun == false)
        {
            MasterAudio.PlaySound("BombClown_0", 1, null, 0, null, null, false, false);
            BombFun = true;
        }
        yield return new WaitForSecondsRealtime(0.5f);
        this.BChar.ParticleOut(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_BombClown_P_PlusHit,
            this.BChar, this.BChar.MyTeam), BattleSystem.instance.AllyTeam.AliveChars.Random());

        MainPassive.On = false;
    }
}
