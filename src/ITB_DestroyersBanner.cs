/*
 * Buff that sets the flat attack bonus to 5 on setup.
 */
using UnityEngine;

public class ITB_DestroyersBanner : Buff
{
    public override void Init()
    {
        PlusStat.atk = 5f;
    }
}
