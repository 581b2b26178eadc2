/*
 * When the skill is used, a temporary joker card owned by Lucy goes into a random spot of the ally
 * deck and the team draws. Then every living enemy that carries at least one crowd-control, debuff
 * or damage-over-time buff is hit by the joker effect skill, which Lucy fires as a free extra hit.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using GameDataEditor;


public class Extended_JokerCard : Skill_Extended
{

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        BattleSystem.instance.AllyTeam.Skills_Deck.InsertRandom<Skill>(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_JokerCard, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam));
        BattleSystem.instance.AllyTeam.Draw();
        foreach (BattleChar item in BattleSystem.instance.EnemyTeam.AliveChars)
        {
            // One kind of buff is enough to flag the enemy. An enemy with none of the three kinds
            // is skipped.
            bool corrupt = false;
            if (item.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false).Count != 0)
            {
                corrupt = true;
            }
            if (item.GetBuffs(BattleChar.GETBUFFTYPE.DEBUFF, false, false).Count != 0)
            {
                corrupt = true;
            }
            if (item.GetBuffs(BattleChar.GETBUFFTYPE.DOT, false, false).Count != 0)
            {
                corrupt = true;
            }
            if (corrupt)
            {
                var skillTmp = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_JokerCard_Effect, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam);
                // Both flags are set before ParticleOut, so the effect goes out as a free extra
                // hit rather than a played card.
                skillTmp.PlusHit = true;
                skillTmp.FreeUse = true;
                BattleSystem.instance.AllyTeam.LucyChar.ParticleOut(skillTmp, item);
            }
        }
    }

}
