/*
 * Equipment adding small attack, reg and crihit; each player turn it stacks B_OrderofHonor_0 on
 * every enemy and, with enemies present and at least 5 B_OrderofHonor stacks on the wearer, trades
 * that buff for a temporary S_Execution skill.
 */
namespace EItem
{
    public class OrderofHonor : EquipBase, IP_PlayerTurn
    {
        public override void Init()
        {
            PlusStat.atk = 1;
            PlusStat.reg = 1;
            PlusStat.crihit = 5;
            base.Init();
        }

        public void Turn()
        {
            if (BattleSystem.instance.EnemyList.Count != 0 && BChar.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_OrderofHonor) && BChar.BuffReturn(GameDataEditor.GDEItemKeys.Buff_B_OrderofHonor).StackNum >= 5)
            {
                // The whole buff is removed, so its stack count starts over from nothing.
                BChar.BuffRemove(GameDataEditor.GDEItemKeys.Buff_B_OrderofHonor);
                BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_Execution, BChar, BChar.MyTeam), true);
            }
            foreach (var item in BattleSystem.instance.EnemyList)
            {
                // 모든 적에게 스텍+
                item.BuffAdd(GameDataEditor.GDEItemKeys.Buff_B_OrderofHonor_0, BChar);
            }
        }

    }
}
