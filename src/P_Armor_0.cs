/*
 * Each player turn, adds Buff_B_Armor_P_1 to its holder, with the holder also as the source.
 */
using UnityEngine;

public class P_Armor_0 : Buff ,IP_PlayerTurn
{
    public P_Armor_0()
    {

    }

    public void Turn()
    {
        BChar.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_Armor_P_1,BChar,false,0,false,-1,false);
    }
}
