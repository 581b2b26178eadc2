/*
 * Card effects and enemy AI for a Joker fight. One card effect adds 15 base damage against a
 * target that is resting or carries Joker_1_T, and plays a laugh when the target is killed. A
 * second card plays a hit effect on every such ally whenever it is used or discarded. When drawn,
 * that card shows an enemy line. The AI picks a summon card on fixed turns while few enemies
 * remain.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
public class SKillExtedned_Joker_0_Effect : Skill_Extended, IP_ParticleOut_Before //조커 카드 사용시 이펙트
{
    /// <summary>
    /// Reset at the start of each ParticleOut_Before, so it holds only the current target's bonus.
    /// </summary>
    int Dmg = 0;
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Only the first target is checked. A laugh plays when its HP is at or below zero after
        // the base use, each clip with a 50 in 100 chance.
        if (Targets[0].HP <= 0)
        {
            if (Misc.RandomPer(100, 50))
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("Laugh_02");
            }
            else
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound("Laugh_04");
            }
        }
    }
    public void ParticleOut_Before(Skill SkillD, List<BattleChar> Targets)
    {
        Dmg = 0;
        // Resting or Joker_1_T gives 15 base damage. Otherwise Dmg stays 0 and IsDamage is left as
        // it was.
        if (Targets[0].BuffFind(GDEItemKeys.Buff_B_Common_Rest) || Targets[0].BuffFind(GDEItemKeys.Buff_B_Joker_1_T))
        {
            Dmg += 15;
        }

        SkillBasePlus.Target_BaseDMG = Dmg;
        if (Dmg != 0)
        {
            IsDamage = true;
        }
    }
}
public class SkillExtended_Joker_0 : Skill_Extended // 조커 조각 카드
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Using the card also runs the discard path, so the ally hit effect plays whether the card
        // is used or discarded. One card is drawn afterwards.
        DiscardSingle(false);
        BattleSystem.instance.AllyTeam.Draw();
    }
    public override void DiscardSingle(bool Click)
    {
        base.DiscardSingle(Click);
        BattleSystem.DelayInput(HitEffect());
    }
    public IEnumerator HitEffect()
    {
        foreach (BattleAlly i in BattleSystem.instance.AllyList)
        {
            if (i.BuffFind(GDEItemKeys.Buff_B_Common_Rest) || i.BuffFind(GDEItemKeys.Buff_B_Joker_1_T))
            {
                // The temp skill belongs to LucyChar and is fired from the enemy team's dummy
                // character at the ally, with PlusHit and FreeUse set.
                Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_JokerCard_EffectAlly, BattleSystem.instance.AllyTeam.LucyChar,
                BattleSystem.instance.AllyTeam);
                skill.PlusHit = true;
                skill.FreeUse = true;
                BattleSystem.instance.EnemyTeam.DummyChar.ParticleOut(skill, i);
            }
        }
        yield return new WaitForSecondsRealtime(1);
    }
    public override IEnumerator DrawAction()
    {
        foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
        {
            // DrawFlag makes the line show only once per enemy for as long as its B_Joker_P_0 buff
            // lasts.
            if (i.BuffFind(GDEItemKeys.Buff_B_Joker_P_0) && (i.BuffReturn(GDEItemKeys.Buff_B_Joker_P_0) as B_Joker_P_0).DrawFlag == false)
            {
                (i.BuffReturn(GDEItemKeys.Buff_B_Joker_P_0) as B_Joker_P_0).DrawFlag = true;
                yield return BattleText.InstBattleText_Co(i, I2.Loc.ScriptLocalization.CharText_Enemy_Joker.DrawJoker, false, 0, 0f);
            }
        }
    }
}
// 조커
public class SkillExtended_Joker_2 : Skill_Extended //조커 카드 소환
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S2_Pierrot_Bat));

    }
}
public class AI_Joker : AI //조커
{
    public override Skill SkillSelect(int ActionCount)
    {

        // The summon is chosen only with two or fewer enemies and only on turns 1, 4 and 7. Any
        // other case falls back to the default choice.
        if (BattleSystem.instance.EnemyList.Count <= 2)
        {
            if (BattleSystem.instance.TurnNum == 1 || BattleSystem.instance.TurnNum == 4 || BattleSystem.instance.TurnNum == 7)
            {
                return Skill.TempSkill(GDEItemKeys.Skill_S_Joker_2, BChar, BChar.MyTeam);
            }
        }
        return base.SkillSelect(ActionCount);

    }
}
