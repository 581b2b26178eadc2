/*
 * Buff that sets the flat defense bonus to 5 on setup.
 */
using UnityEngine;

public class ITB_DefendersBanner : Buff
{
    public override void Init()
    {
        PlusStat.def = 5f;
    }
}
