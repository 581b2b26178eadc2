/// <summary>
/// Enemy buff that spreads damage. When the holder first takes 1 or more damage, each other living
/// enemy with B_Control_P takes half, rounded down (15 becomes 7). The flag blocks repeats until
/// the next FixedUpdate clears it. It is also set on those enemies' own copies, so the spread
/// damage does not pass on again.
/// </summary>
public class B_Control_10_T : Buff, IP_DamageTake
{
    public bool flag = false;

    public override void FixedUpdate()
    {
        base.FixedUpdate();

        flag = false;
    }

    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        if (flag == false)
        {
            if (Dmg >= 1)
            {
                flag = true;
                foreach (BattleChar target in BattleSystem.instance.EnemyTeam.AliveChars)
                {
                    if(target != BChar && target.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Control_P))
                    {
                        if (target.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_Control_10_T))
                        {
                            (target.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_Control_10_T) as B_Control_10_T).flag = true;
                        }
                        target.Damage(User, Dmg/2);
                    }
                }
            }
        }
    }
}
