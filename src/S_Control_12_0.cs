/*
 * Fills &a in the description with 70% of the user's max HP, truncated.
 */
using  GameDataEditor;
using UnityEngine;
using System;

public class S_Control_12_0 : Skill_Extended
{
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", ((int)(BChar.GetStat.maxhp * 0.7f)).ToString());
    }
}
