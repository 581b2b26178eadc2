/*
 * Passive for a balloon enemy. Each frame it gives every other enemy the UseBuff aura if that
 * enemy lacks it. Each use of Skill_S_BoomBalloon_0 by the owner counts SelfNum down, and the
 * owner's HP is set to 0 when the count runs out. An HP change that leaves HP at or below 0
 * schedules the EnableKey skill, fired from the dummy character after a quarter second. Subclasses
 * pick the two keys by overriding BallonInit, which Init calls last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class B_BoomBallon_P : Buff, IP_HPChange, IP_SkillUse_User_After
{
    public int SelfNum;
    public string EnableKey;
    public string UseBuff;
    public void HPChange(BattleChar Char, bool Healed)
    {
        if (Char.HP <= 0)
        {
            Enable();
        }
    }
    public void Enable()
    {
        BattleSystem.DelayInput(DelayEnable());
    }
    public IEnumerator DelayEnable()
    {
        yield return new WaitForSecondsRealtime(0.25f);
        BattleSystem.instance.DummyChar.ParticleOut(Skill.TempSkill(EnableKey, BattleSystem.instance.DummyChar, BattleSystem.instance.DummyChar.MyTeam), BattleSystem.instance.GetGlobalChar());
    }
    public override void FixedUpdate()
    {
        foreach (var item in BChar.BattleInfo.EnemyList)
        {
            // The owner is skipped, so only its allies get the aura. The BuffFind check stops the
            // aura being added again on every frame.
            if (item != BChar)
            {
                if (!item.BuffFind(UseBuff))
                {
                    item.BuffAdd(UseBuff, BChar);
                }
            }
        }
    }
    public override void Init()
    {
        base.Init();
        isStackDestroy = true;
        // Integer Random.Range excludes the upper bound, so SelfNum starts at 2, 3, 4 or 5 uses.
        SelfNum = Random.Range(2, 6);
        BallonInit();
    }
    public virtual void BallonInit()
    {
        EnableKey = GameDataEditor.GDEItemKeys.Skill_S_BoomBalloon_1;
        UseBuff = GameDataEditor.GDEItemKeys.Buff_B_BoomBalloon_P_0;
    }
    public void SkillUseAfter(Skill SkillD)
    {
        if(SkillD.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_BoomBalloon_0)
        {
            SelfNum -= 1;
            if(SelfNum <= 0)
            {
                BChar.HP = 0;
            }
        }
    }
}
