/*
 * Buff wired to the player-turn and turn-end hooks, both with empty bodies.
 */
using UnityEngine;

public class B_Enemy_Boss_TheLight_P : Buff, IP_TurnEnd, IP_PlayerTurn_1
{
    public void Turn1()
    {

    }

    public void TurnEnd()
    {
    }
}
