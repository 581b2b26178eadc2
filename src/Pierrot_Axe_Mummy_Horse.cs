/*
 * Pierrot Axe, Mummy and Horse pieces. The Axe buff damages its bearer on each non-basic skill
 * use. The Mummy buff raises max HP by half of a given character's max HP. The Horse buff adds
 * flat damage and hit per stack.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System.Collections;
using UnityEngine;



public class B_Pierrot_Axe_0 : Buff, IP_SkillUse_User
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }

    public override string DescExtended()
    {
        // atk is divided by 2.5 and then truncated: atk 12 gives 4.8, so 4 per stack. Damage()
        // uses the same formula.
        string Result = base.DescExtended().Replace("&a", (((int)(Usestate_L.GetStat.atk / 2.5f)) * StackNum).ToString());
        return Result.Replace("&name", BChar.Info.Name);
    }

    public void SkillUse(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        if (SkillD.BasicSkill == false)
        {
            BattleSystem.DelayInputAfter(Damage());
        }

    }



    public IEnumerator Damage()
    {
        MasterAudio.PlaySound("SE_AcidEffect",1);
        BChar.Damage(Usestate_L, ((int)(Usestate_L.GetStat.atk / 2.5f)) * StackNum, false, true, true);
        yield return new WaitForSecondsRealtime(0.3f);
    }

}

public class Extended_Mummy_1 : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        
    }
}


public class B_Mummy_1_S : Buff
{
    public int PlusHP;

    public void Mummyinit(BattleChar Target)
    {
        
        // The bonus builds up across calls. A maxhp of 41 adds 20, and a later call with maxhp 30
        // adds 15, leaving PlusHP at 35. The bearer is healed by each new half.
        int Num = Target.GetStat.maxhp / 2;
       
        PlusHP = PlusHP + Num;
        PlusStat.maxhp = PlusHP;
        BChar.Heal(BChar,Num);

    }
}


public class Extended_Mummy_0_1 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
    }
}


public class B_Horse_0_S : Buff
{

    public override void Init()
    {
        base.Init();
        PlusPerStat.Damage = 10 * StackNum;
        PlusStat.hit = 3 * StackNum;
    }

  
    
}
