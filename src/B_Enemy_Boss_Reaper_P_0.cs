/*
 * Reacts to hits from the Reaper boss. On Awake, if Usestate_L has the Reaper passive and its
 * firsthit flag is not yet set, it queues the first-hit line and sets the flag. When the holder,
 * with at least one stack, is hit by Skill_S_Boss_Reaper_0, the attacker at once fires a
 * Skill_S_Boss_Reaper_0_PlusHit follow-up at every living ally. A sound cue plays, and one of two
 * lines is spoken a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
public class B_Enemy_Boss_Reaper_P_0 : Buff, IP_Hit, IP_Awake
{
    public void Awake()
    {
        // BuffFind is checked first, so the cast of BuffReturn is reached only when the passive is
        // present.
        if (Usestate_L.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Enemy_Boss_Reaper_P) && !((B_Enemy_Boss_Reaper_P)Usestate_L.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Enemy_Boss_Reaper_P)).firsthit)
        {
            //리퍼의 첫 대사
            BattleSystem.DelayInput(BattleText.InstBattleText_Co(Usestate_L, I2.Loc.ScriptLocalization.CharText_Enemy_Reaper.FirstHit_0, true, -1, 0.5f));
            ((B_Enemy_Boss_Reaper_P)Usestate_L.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Enemy_Boss_Reaper_P)).firsthit = true;
        }
    }

    public void Hit(SkillParticle SP, int Dmg, bool Cri)
    {
        if (StackNum >= 1 && SP.SkillKey == GameDataEditor.GDEItemKeys.Skill_S_Boss_Reaper_0)
        {
            MasterAudio.PlaySound("The Big Clock");
            Skill skill = Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Boss_Reaper_0_PlusHit, SP.UseStatus, SP.UseStatus.MyTeam);
            // Setting PlusHit marks this as a follow-up hit. Extended_Reaper_Plushit adds 100
            // Penetration and the stack-based damage bonus from Buff_B_Boss_Reaper_P_1.
            skill.PlusHit = true;
            skill.ExtendedAdd(new Extended_Reaper_Plushit());
            SP.UseStatus.ParticleOut(skill, BattleSystem.instance.AllyTeam.AliveChars);
            BattleSystem.DelayInput(Input());
        }
    }

    public IEnumerator Input()
    {
        yield return new WaitForSecondsRealtime(1f);
        // RandomPer(100,50) decides which of the two HitTwice lines is shown.
        if (Misc.RandomPer(100,50))
        {
            yield return BattleText.InstBattleText_Co(Usestate_L, I2.Loc.ScriptLocalization.CharText_Enemy_Reaper.HitTwice_0, true, -1, 0.5f);
        }
        else
        {
            yield return BattleText.InstBattleText_Co(Usestate_L, I2.Loc.ScriptLocalization.CharText_Enemy_Reaper.HitTwice_1, true, -1, 0.5f);
        }
    }
}
