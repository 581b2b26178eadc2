/*
 * On hit, averages the integer HP percentages of all allies in the battle and sets each ally's HP
 * to that share of their max. For example, allies at 100% and 40% both become 70%.
 */
using UnityEngine;

public class ITS_Rottenblood : Skill_Extended
{
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        int Averages = 0;

        foreach (BattleAlly Ballt in hit.BattleInfo.AllyList)
        {
            Averages += (int)Misc.NumToPer(Ballt.GetStat.maxhp, Ballt.Info.Hp);
        }

        Averages = Averages / hit.BattleInfo.AllyList.Count;

        foreach (BattleAlly Ballt in hit.BattleInfo.AllyList)
        {
            Ballt.Info.Hp = (int)Misc.PerToNum(Ballt.GetStat.maxhp,Averages);
        }

    }
}
