/*
 * After each chain shot, queues the next shot on the other side: a hit on an ally queues
 * EnemyAttack and a hit on an enemy queues AllyAttack. Either one receives this target as the
 * previous target, so the chain stops when that target has died. Only Targets[0] decides the side,
 * and Stop set to true ends the chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class S_Phoenix_6_1_0 : Skill_Extended, IP_ParticleOut_After
{
    public S_Phoenix_6_1_0() : base() {}
    

    public bool Stop = false;

    public IEnumerator ParticleOut_After(Skill SkillD, List<BattleChar> Targets)
    {
        if(!Stop)
        {
            if(Targets[0].Info.Ally)
            {
                BattleSystem.DelayInputAfter(S_Phoenix_6_1.EnemyAttack(this.BChar, Targets[0]));
            }
            else
            {
                BattleSystem.DelayInputAfter(S_Phoenix_6_1.AllyAttack(this.BChar, Targets[0]));
            }
        }
        yield return null;
    }
}
