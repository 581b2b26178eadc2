/// <summary>
/// When the holder dies, this gives Buff_B_MBoss2_1_2 to every boss enemy and adds a Lucy-owned
/// Skill_S_MBoss2_1_3 to the ally team.
/// </summary>
public class B_MBoss2_1_1_P : Buff, IP_Dead
{
    public void Dead()
    {
        foreach (var item in BattleSystem.instance.EnemyList)
        {
            if (item.Boss)
            {
                item.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_MBoss2_1_2, BChar);
            }
        }
        BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_MBoss2_1_3, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam), true);
    }
}
