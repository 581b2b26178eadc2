/*
 * Buff that sets the accuracy bonus to 100 and clears FirstTurn on setup.
 */
using UnityEngine;

public class ITB_StrikersMarks : Buff
{
    public override void Init()
    {
        PlusStat.hit = 100;
        FirstTurn = false;
    }
}
