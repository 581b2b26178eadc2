/*
 * Skill extension that is always usable on a free use. Otherwise, any battle-log entry from the
 * current turn whose skill is neither free nor PlusHit blocks it. Failing that, base Terms decide,
 * including outside battle.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_9 : Skill_Extended
{
    public S_Phoenix_9() : base() {}

    public override bool Terms()
    {
       if(this.MySkill.FreeUse)
       {
           return true;
       }
       if (BattleSystem.instance != null)
       {
           foreach(var i in BattleSystem.instance.BattleLogs)
           {
                if(i.Turn == BattleSystem.instance.TurnNum)
                {
                    if(!i.UsedSkill.FreeUse && !i.UsedSkill.PlusHit)
                    {
                        return false;
                    }
                    //자유 행동이 아니라면 false
                }
           }
       }
       return base.Terms();
    }
}
