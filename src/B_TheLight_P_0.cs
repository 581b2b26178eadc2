/*
 * Mark carried by one ally during the TheLight fight. It zeroes heals passing through it and moves
 * to a random ally when its holder dies and no other ally has it. It also keeps one TheLight_P_1
 * skill in the team's skills at each player turn. While a living teammate has TheLight_P_0_1, it
 * attaches the TheLight_Ex_P extension to the holder's skills.
 */
using UnityEngine;
using GameDataEditor;

public class B_TheLight_P_0 : Buff, IP_HealChange, IP_Dead,IP_PlayerTurn_1
{
    public override void Init()
    {
        base.Init();
        BuffData.Tick = new GameDataEditor.GDESkillEffectData(GameDataEditor.GDEItemKeys.SkillEffect_SE_TheLight_P_1_TBT);

        // Tick damage base is 10 on difficulty 2 and 0 otherwise, set on the tick data created
        // just above.
        if(SaveManager.Difficalty == 2)
        {
            BuffData.Tick.DMG_Base = 10;
        }
        else
        {
            BuffData.Tick.DMG_Base = 0;
        }
        
    }


    public void HealChange(BattleChar Healer, BattleChar HealedChar, ref int HealNum,bool Cri)
    {

        // Every heal amount passing through this hook becomes zero, whatever its source.
        HealNum = 0;
    }

    public void Dead()
    {
        bool nowhave = false;

        foreach(BattleAlly Ballt in BattleSystem.instance.AllyList)
        {
            // The dying holder is excluded, so only another ally's copy counts.
            if(Ballt != BChar && Ballt.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0))
            {
                nowhave = true;
            }
        }

        if(!nowhave)
        {
            BattleSystem.instance.AllyList.Random().BuffAdd(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0, BChar);
        }

    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        bool Nooption = false;

        foreach(BattleChar Ballt in BChar.MyTeam.AliveChars)
        {
            if(Ballt.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0_1))
            {
                Nooption = true;
                break;
            }
        }
        
        if(Nooption == true)
        {
            foreach (Skill a in BChar.MyTeam.Skills)
            {
                // The TheLight_P_1 skill itself is skipped, and the null check stops a second copy
                // being added on later frames.
                if (a.Master == BChar &&
                    a.MySkill.KeyID != GameDataEditor.GDEItemKeys.Skill_S_S_TheLight_P_1 &&
                    a.ExtendedFind(GameDataEditor.GDEItemKeys.SkillExtended_TheLight_Ex_P) == null)
                {
                    a.ExtendedAdd(Skill_Extended.DataToExtended(GameDataEditor.GDEItemKeys.SkillExtended_TheLight_Ex_P));
                }
            }

        }

    }


    public void Turn1()
    {

        if(BChar.MyTeam.Skills.Find((Skill a)=>a.MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_S_TheLight_P_1)== null)
        {
            BChar.MyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_S_TheLight_P_1, BChar, BChar.MyTeam), true);
        }

    }
}
