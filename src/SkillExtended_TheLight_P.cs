/*
 * Extension that removes itself unless some ally has the TheLight_P_0_1 buff and the skill's owner
 * holds TheLight_P_0.
 */
using UnityEngine;

public class SkillExtended_TheLight_P : Skill_Extended
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        bool Nooption = false;
        foreach (BattleAlly BALLT in BattleSystem.instance.AllyList)
        {
            if (BALLT.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0_1))
            {
                Nooption = true;
                break;
            }
        }

        if(Nooption && !BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0))
        {
            Nooption = false;
        }

        if(!Nooption)
        {
            SelfDestroy();
        }
       
    }

    public override void SkillUseHand()
    {

        foreach (BattleChar Ballt in BChar.MyTeam.AliveChars)
        {
           
            if (Ballt.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0_1))
            {
                // Each living teammate with TheLight_P_0_1 gets a copy of this skill, owned by
                // them and queued for random-target use. The buff is then removed so each teammate
                // triggers once; once none remain, the extension drops itself.
                BattleSystem.DelayInput(BattleSystem.instance.SkillRandomUseIenum(Ballt, MySkill.CloneSkill(true,Ballt),false,false,false));

                Ballt.BuffRemove(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0_1, false);
            }
        }


    }
}
