/*
 * Each frame, attaches Extended_Public_12 to every healing skill in the ally team's list that
 * lacks one. Each copy points back at this buff, which that extension later flags and destroys.
 */
using UnityEngine;

public class B_Public_12_S : Buff
{
    public bool Flag = false;
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        foreach (Skill SK in BattleSystem.instance.AllyTeam.Skills)
        {
            if (SK.IsHeal == true && SK.ExtendedFind("Extended_Public_12") == null)
            {
                Extended_Public_12 X = new Extended_Public_12();
                X.MyBuff = this;
                SK.ExtendedAdd(X);
            }
        }
    }
}
