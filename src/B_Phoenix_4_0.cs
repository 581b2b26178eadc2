/*
 * Keeps its bearer above zero. Init adds DeadImmune to its stats, and on awake and on every HP
 * change, Recovery or HP at or below zero is raised back to 1. It destroys itself on any fixed
 * update where Usestate_F no longer has Buff_B_Phoenix_4_S.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using System;

public class B_Phoenix_4_0 : Buff, IP_HPChange, IP_Awake
{
    public B_Phoenix_4_0() : base() {}
    public override void Init()
    {
        base.Init();
        this.PlusStat.DeadImmune = 100;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if(!Usestate_F.BuffFind(GDEItemKeys.Buff_B_Phoenix_4_S, false))
            SelfDestroy();
    }
 
    public void HPChange(BattleChar Char, bool Healed)
    {
        // Both floors apply whatever the source of the change: the Char and Healed arguments are
        // not read.
        if(BChar.Recovery <= 0)
        {
            BChar.Recovery = 1;
        }
        if (BChar.HP <= 0)
        {
            BChar.HP = 1;
        }
    }
    
    public void Awake()
    {
        if(BChar.Recovery <= 0)
        {
            BChar.Recovery = 1;
        }
        if(BChar.HP <= 0)
        {
            BChar.HP = 1;
        }
    }
}
