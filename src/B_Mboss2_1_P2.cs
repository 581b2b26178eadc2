/*
 * A stacking buff passed around the ally team. Each stack adds 7 PlusPerStat.Damage, and at each
 * player turn the holder also gains Buff_B_Mboss2_1_P3. When the holder uses a skill that is being
 * cast, the buff removes itself. Its stacks then go to the next living ally in AliveChars order,
 * wrapping to the first, plus one extra stack when AllyList has more than one member. If the
 * holder dies, its stacks move to the first living ally.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class B_Mboss2_1_P2 : Buff, IP_SkillUse_PlayerTeam, IP_DeadAfter, IP_PlayerTurn_1
{
    bool flag;
    public override void Init()
    {
        base.Init();
    }
    public override void BuffStat()
    {
        base.BuffStat();
        PlusPerStat.Damage = 7 * StackNum;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        flag = true;
    }
    public void SkillUsePlayer(Skill SkillD, List<BattleChar> Targets)
    {
        if (SkillD.Master == BChar)
        {
            // Only the holder's own skills start a pass. The move itself is deferred through
            // DelayInput.
            BattleSystem.DelayInput(After(SkillD, Targets));
        }
    }
    public IEnumerator After(Skill SkillD, List<BattleChar> Targets)
    {
        if (SkillD.IsNowCasting && flag)
        {        
            // The holder's position among living allies, moved on by one and wrapped. For example,
            // with 3 living allies and the holder at index 2, nextIndex becomes 3 and then 0.
            int nextIndex = 0;
            for (int i = 0; i < BattleSystem.instance.AllyTeam.AliveChars.Count; i++)
            {
                if(BattleSystem.instance.AllyTeam.AliveChars[i] == BChar)
                {
                    nextIndex = i;
                }
            }
            nextIndex ++;
            if (BattleSystem.instance.AllyTeam.AliveChars.Count <= nextIndex)
            {
                nextIndex = 0;
            }
            int count = StackNum;
            if (SaveManager.NowData.GameOptions.Difficulty == 2)
            {
                if (BChar != SkillD.Master)
                {
                    count--;
                    if (count <= 0)
                    {
                        count = 1;
                    }
                }                
            }

            // With a single ally, nextIndex wraps back to the holder and no extra stack is added,
            // so the count stays at StackNum.
            if (BChar == SkillD.Master && BattleSystem.instance.AllyList.Count != 1)
            {
                count++;
            }


            SelfDestroy();
            for (int j = 0; j < count; j++)
            {                
                // The stacks are rebuilt one BuffAdd call at a time, count times.
                BattleSystem.instance.AllyTeam.AliveChars[nextIndex].BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2, BChar, false, 0, false, -1, false);
            }
        }
        yield return null;
    }    
    public void DeadAfter()
    {
        // With no living ally left, the stacks are dropped.
        if (BattleSystem.instance.AllyTeam.AliveChar_GetInstance().Count == 0)
        {
            return;
        }
        for (int i = 0; i < StackNum; i++)
        {
            BattleSystem.instance.AllyTeam.AliveChar_GetInstance()[0].BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P2, BChar, false, 0, false, -1, false);
        }
    }
    public void Turn1()
    {
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Mboss2_1_P3, BChar, false, 0, false, -1, false);
    }

}
