/*
 * Skill extension whose number of extra hits depends on an AP value re-rolled every turn. Each
 * turn update queues removal of whichever DropSkill_Ex1, Ex2 or Ex3 extension is attached and
 * queues adding one at random. It stores the matching AP in NowNum as 1, 2 or 3. On use, it counts
 * the other cards in the allies' hand whose AP equals NowNum and queues that many extra hits on
 * the first target. Each extra hit is a free, excepted Skill_S_BombClown_DropSkill copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class S_BombClown_DropSkill : Skill_Extended
{
    public int NowNum;

    public S_BombClown_DropSkill()
    {

    }

    public override string DescExtended(string desc)
    {
        // &a becomes 75% of attack, truncated; for example, atk 13 gives 9.
        return base.DescExtended(desc).Replace("&a", ((int)(this.BChar.GetStat.atk * 0.75f)).ToString());
    }

    public override void Init()
    {
        base.Init();
        // The first roll at Init happens only during a battle.
        if (BattleSystem.instance != null)
        {
            TurnUpdate();
        }
    }
    
    public IEnumerator Delete(Skill_Extended ex)
    {
        ex.SelfDestroy();
        yield return null;
    }

    public override void TurnUpdate()
    {
        // Clears whichever extension an earlier turn left, so only the newly rolled one remains
        // once the queue has run.
        Skill_Extended A = this.MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex1);
        if (A != null)
        {
            BattleSystem.DelayInput(Delete(A));
        }
        Skill_Extended B = this.MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex2);
        if (B != null)
        {
            BattleSystem.DelayInput(Delete(B));
        }
        Skill_Extended C = this.MySkill.ExtendedFind_DataName(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex3);
        if (C != null)
        {
            BattleSystem.DelayInput(Delete(C));
        }
        // Integer Random.Range excludes its max, so Num is 0, 1 or 2 and NowNum ends as 1, 2 or 3.
        // For example, Num 1 adds Ex2 and leaves NowNum at 2.
        int Num = Random.Range(0, 3);
        NowNum = Num;
        if (Num == 0)
        {
            BattleSystem.DelayInput(this.Add(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex1)));
        }
        if (Num == 1)
        {
            BattleSystem.DelayInput(this.Add(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex2)));
        }
        if (Num == 2)
        {
            BattleSystem.DelayInput(this.Add(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_BombClown_DropSkill_Ex3)));
        }
        NowNum++;
    }

    public IEnumerator Add(Skill_Extended ex)
    {
        this.MySkill.ExtendedAdd(ex);
        yield return null;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        int Num = 0;
        List<Skill> ImList = new List<Skill>();
        // Works on a copy of the hand without this card, so the card being used is not counted.
        ImList.AddRange(BattleSystem.instance.AllyTeam.Skills);
        ImList.Remove(this.MySkill);
        for (int i = 0; i < ImList.Count; i ++)
        {
            // Example: with NowNum 2 and other hand cards at AP 2, 2, 0 and 1, Num is 2 and two
            // extra hits are queued.
            if(ImList[i].AP == NowNum)
            {
                Num++;
            }
        }
        // The bomb sound plays once, however many extra hits follow.
        if (Num >= 1)
        {
            MasterAudio.PlaySound("BombClown_0", 1, null, 0, null, null, false, false);
        }
        for (int i = 0; i < Num; i ++)
        {
            BattleSystem.DelayInput(PlusHIt(Targets[0]));
        }
    }

    public IEnumerator PlusHIt(BattleChar Target)
    {
        yield return new WaitForSecondsRealtime(0.2f);
        Skill Tempskill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_BombClown_DropSkill,this.BChar,this.BChar.MyTeam);
        Tempskill.isExcept = true;
        Tempskill.FreeUse = true;
        Tempskill.PlusHit = true;
        // If the first target died before this hit, the hit goes to a random enemy instead.
        if (Target.IsDead)
        {
            this.BChar.ParticleOut(Tempskill, BChar.BattleInfo.EnemyList.Random());
        }
        else
        {
            this.BChar.ParticleOut(Tempskill, Target);
        }
    }

    public override void SkillKill(SkillParticle SP)
    {
        base.SkillKill(SP);
        // An EnemyList count of 1 at kill time plays the all-kill sound; any other kill plays the
        // regular cheer.
        if (BattleSystem.instance.EnemyList.Count == 1)
        {
            MasterAudio.PlaySound("BombClown_Allkill", 1, null, 0, null, null, false, false);
        }
        else
        {
            MasterAudio.PlaySound("BombClown_1", 1, null, 0, null, null, false, false);
        }
    }
}
