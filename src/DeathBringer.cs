/*
 * Death Bringer enemy behaviour. Its skill marks up to two random living allies with the
 * Deathbringer_0_T buff. Its AI picks Skills[0] until some ally carries that mark and Skills[1]
 * after that. B_DeathBringer_0 halves damage against the character stored in Usestate_L and
 * removes itself once that character is dead.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;



public class B_DeathBringer_0 : Buff, IP_DamageChange
{
    

    public int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri)
    {
        // Integer division rounds down, so 15 becomes 7. Damage against any other target passes
        // through unchanged.
        if (Target == Usestate_L)
        {
            return Damage / 2;
        }

        return Damage;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        
        if (Usestate_L.IsDead)
        {
            SelfDestroy();
        }
    }
}

public class AI_DeathBringer : AI
{

    public override Skill SkillSelect(int ActionCount)
    {

        var Ae = false;
        foreach (var VARIABLE in BattleSystem.instance.AllyList)
        {
            if (VARIABLE.BuffFind(GDEItemKeys.Buff_B_Deathbringer_0_T, false))
            {
                Ae = true;
            }
        }

        if (Ae == false)
        {
            return BChar.Skills[0];
        }

       

        return BChar.Skills[1];
    }
}

public class SkillExtended_DeathBringer_0 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, System.Collections.Generic.List<BattleChar> Targets)
    {
        System.Collections.Generic.List<BattleChar> TempA =
            new System.Collections.Generic.List<BattleChar>();

        var b = new System.Collections.Generic.List<BattleChar>();

        b.AddRange(BattleSystem.instance.AllyTeam.AliveChars);

        // Each pass removes its pick from b, so the two marked allies are always different. With
        // one ally alive only that one is marked, and with none nothing happens.
        for (int i = 0; i < 2; i++)
        {
            if (b.Count != 0)
            {
                var a = b.Random();

                TempA.Add(a);

                b.Remove(a);
               
            }
        }
        

        foreach (var VARIABLE in TempA)
        {
            VARIABLE.BuffAdd(GDEItemKeys.Buff_B_Deathbringer_0_T, BChar);

        }
    }
}
