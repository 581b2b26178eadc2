/*
 * Gamble skill: each call plays Clap, then either deals 100 to the target or, at a chance that
 * rises by 1 percent per call, deals 50 to each living member of the owner's team. It then adds
 * another copy of itself.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;

public class Extended_StraightFlush_0 : Skill_Extended
{
    /// <summary>
    /// The counter lives in save data, so the chance outlasts a single skill; a counter of 4 shows
    /// and rolls 5%.
    /// </summary>
    int Per => PlayData.TSavedata.item_StraightFlushPer + 1;
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", Per.ToString() + "%");
    }
    public override void AttackEffectSingle(BattleChar hit, SkillParticle SP, int DMG, int Heal)
    {
        MasterAudio.PlaySound("Clap");
        if (Misc.RandomPer(100, Per))
        {
            foreach (var data in BChar.MyTeam.GetAliveChars())
            {
                data.Damage(BChar, 50);
            }
        }
        else
        {
            hit.Damage(BChar, 100);
        }
        PlayData.TSavedata.item_StraightFlushPer++;

        Skill skill = Skill.TempSkill(GDEItemKeys.Skill_S_StraightFlush_0, BChar, BChar.MyTeam);
        skill.isExcept = true;
        skill.AutoDelete = 1;
        BattleSystem.instance.AllyTeam.Add(skill, true);
    }
}
