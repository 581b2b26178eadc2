/*
 * Pierrot balloon summoner. Its AI counts the three balloon kinds on the enemy side to choose
 * between summoning, taunting and Skills[1]. The summon extension spawns one balloon kind that is
 * not yet present. The taunt extension puts the enemy taunt buff on every balloon. All three
 * classes repeat the same scan over the same three keys.
 */
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;


public class Extended_Pierrot_Ballon_0 : Skill_Extended
{
    Pierrot_Ballon_AI MyAI;

    public override void Init()
    {
        base.Init();
        // MyAI stays null when the bearer's AI is not a Pierrot_Ballon_AI, and SkillUseSingle
        // tries the lookup again.
        MyAI = (BChar as BattleEnemy).Ai as Pierrot_Ballon_AI;
    }

    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        if (MyAI == null)
        {
            MyAI = (BChar as BattleEnemy).Ai as Pierrot_Ballon_AI;
        }
       // The list starts with all three kinds and drops each kind found on the field, so s ends
       // with only the missing kinds. A repeated kind is removed once and its later Remove calls
       // do nothing.
       List<string> s =  new List<string>();
        s.Add(GDEItemKeys.Enemy_S2_Ballon);
        s.Add(GDEItemKeys.Enemy_S2_BoomBalloon);
        s.Add(GDEItemKeys.Enemy_S2_HealBallon); 
        List<BattleEnemy> Be =  new List<BattleEnemy>();
        foreach (var VARIABLE in BChar.BattleInfo.EnemyList)
        {
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_Ballon)
            {
                Be.Add(VARIABLE);
                s.Remove(GDEItemKeys.Enemy_S2_Ballon);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_BoomBalloon)
            {
                Be.Add(VARIABLE);
                s.Remove(GDEItemKeys.Enemy_S2_BoomBalloon);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_HealBallon)
            {
                Be.Add(VARIABLE);
                s.Remove(GDEItemKeys.Enemy_S2_HealBallon);
            }
        }

        Vector3 Pos = (BChar as BattleEnemy).CharObject.transform.localPosition;

        if (Be.Count == 0)
        {
            Pos += new Vector3(-3,1,-0.5f);
        }
        else if(Be.Count >= 1)
        {
            Pos += new Vector3(3,1,-0.5f);
        }

        // When all three kinds are already present, nothing is summoned.
        if (s.Count != 0)
        {
            BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(s.Random()));
        }

    }
}



public class Pierrot_Ballon_AI : AI
{
  
    public override Skill SkillSelect(int ActionCount)
    {
        List<Skill> S = new List<Skill>();
        List<BattleEnemy> Be =  new List<BattleEnemy>();
        foreach (var VARIABLE in BChar.BattleInfo.EnemyList)
        {
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_Ballon)
            {
                Be.Add(VARIABLE);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_BoomBalloon)
            {
                Be.Add(VARIABLE);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_HealBallon)
            {
                Be.Add(VARIABLE);
            }
        }
        
        // Summon is a candidate only with zero or one balloon up. Taunt is a candidate only with
        // at least one balloon and none already taunting. Skills[1] is always a candidate. For
        // example, one untaunted balloon gives three equal choices, while two balloons with one
        // taunting leave only Skills[1].
        if (Be.Count <= 1)
        {
            S.Add(BChar.Skills[0]);
        }

        if (Be.Count >= 1)
        {
            var Ban = false;
            foreach (var VARIABLE in Be)
            {
                if (VARIABLE.BuffFind(GDEItemKeys.Buff_B_EnemyTaunt, false))
                {
                    Ban = true;
                    break;
                }
            }

            if (!Ban)
            {
                S.Add(BChar.Skills[2]);
            }
        }
        
        S.Add(BChar.Skills[1]);

        return S.Random();
        
      
                
    }
}

public class Extended_Pierrot_Ballon_2 : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        List<BattleEnemy> Be =  new List<BattleEnemy>();
        foreach (var VARIABLE in BChar.BattleInfo.EnemyList)
        {
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_Ballon)
            {
                Be.Add(VARIABLE);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_BoomBalloon)
            {
                Be.Add(VARIABLE);
            }
            if (VARIABLE.Info.KeyData == GDEItemKeys.Enemy_S2_HealBallon)
            {
                Be.Add(VARIABLE);
            }
        }

        // Each balloon gets the taunt with the summoner as its source. Pierrot_Ballon_AI stops
        // offering this skill while any balloon holds the taunt.
        foreach (var VARIABLE in Be)
        {
            VARIABLE.BuffAdd(GDEItemKeys.Buff_B_EnemyTaunt, BChar);
        }
    }
}
