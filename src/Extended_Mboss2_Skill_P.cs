/*
 * Extension that B_MBoss2_1_P attaches to ally skills. On Init, it raises Counting to at least 9
 * and adds one to any AutoDelete of 1 or more. Each frame, Counting is set to 0 for non-basic
 * skills that are not being cast while Lucy holds Buff_B_MBoss2_1_2, and to 9 otherwise.
 */
using UnityEngine;

public class Extended_Mboss2_Skill_P : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        if(MySkill.Counting <= 8)
        {
            MySkill.Counting = 9;
        }
        if(MySkill.AutoDelete >= 1)
        {
            MySkill.AutoDelete++;
        }
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (!MySkill.IsNowCasting && !MySkill.BasicSkill && BattleSystem.instance.AllyTeam.LucyAlly.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_2))
        {
            MySkill.Counting = 0;
        }
        else
        {
            MySkill.Counting = 9;
        }
    }
}
