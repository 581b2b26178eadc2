/*
 * Buff type with no code of its own, so it behaves exactly as the base Buff does.
 */
using GameDataEditor;
using UnityEngine;

public class Common_Buff_EnemyTaunt : Buff
{
    public Common_Buff_EnemyTaunt() { }
}
