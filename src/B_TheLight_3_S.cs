/*
 * When an opposing attacker deals at least 1 damage in a hit that respects defense, reflects
 * damage back. The attacker takes 2 if it carries TheLight_P_0 and 8 otherwise, and each
 * reflection consumes one stack.
 */
using UnityEngine;

public class B_TheLight_3_S : Buff, IP_DamageTake
{

    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        if (Dmg >= 1 && User.Info.Ally != BChar.Info.Ally)
        {
            if (NODEF == false)
            {
                if (User.BuffFind(GameDataEditor.GDEItemKeys.Buff_TheLight_P_0))
                {
                    User.Damage(BChar, 2, false, true, false, 0, false, false);
                }
                else
                {
                    User.Damage(BChar, 8, false, true, false, 0, false, false);
                }
                SelfStackDestroy();

            }
        }
    }
}
