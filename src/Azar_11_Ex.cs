/*
 * Extension that adds 100 to its skill's cri, and on each FixedUpdate removes itself unless the
 * skill was used from hand, is casting, or has AP 0 while a living teammate holds
 * Buff_B_Azar_11_T.
 */
using UnityEngine;

public class Azar_11_Ex : Skill_Extended
{
    private bool Use = false;

    public override void Init()
    {
        base.Init();

        PlusSkillStat.cri = 100;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();

        if (Use == false)
        {
            if (MySkill.IsNowCasting == false)
            {
                if (MySkill.AP != 0 || BChar.MyTeam.AliveChars.Find(a => a.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Azar_11_T, false) == true) == null)
                {
                    this.SelfDestroy();
                }
            }
        }
    }

    public override void SkillUseHand()
    {
        base.SkillUseHand();
        // Once set, the removal check in FixedUpdate is skipped for the rest of this instance's
        // life.
        Use = true;
    }
}
