/*
 * Wolf buffs. B_Wolf_0 lowers three resistances by 5 per stack. B_S3_Wolf_0 grants perfect dodge
 * until it is hit or dodges a non-PlusHit skill with AP of at least 1, whichever comes first.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;


public class B_Wolf_0 : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.RES_CC = 5 * -StackNum;
        PlusStat.RES_DEBUFF = 5 * -StackNum;
        PlusStat.RES_DOT = 5 * -StackNum;
    }
}

public class B_S3_Wolf_0 : Buff, IP_Hit, IP_Dodge
{
    public override void Init()
    {
        base.Init();
        PlusStat.PerfectDodge = true;
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (SP.SkillData.PlusHit == false && SP.SkillData.AP >=1)
        {
            SelfDestroy();
        }
    }

    public void Dodge(BattleChar Char, SkillParticle SP)
    {
        if (SP.SkillData.PlusHit == false && SP.SkillData.AP >=1)
        {
            SelfDestroy();
        }
    }
}
