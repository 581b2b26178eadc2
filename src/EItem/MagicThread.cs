/*
 * Trades 10 percent healing for AP: at battle start, each IsHeal deck skill of the wearer gets
 * Extended_MagicThread, whose APChange is -1.
 */
using GameDataEditor;
using Map;
using UnityEngine;

namespace EItem
{
    public class MagicThread : EquipBase, IP_BattleStart_Ones
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = -10;
        }
        public void BattleStart(BattleSystem Ins)
        {
            foreach(Skill data in Ins.AllyTeam.Skills_Deck)
            {
                if(data.Master == BChar && data.IsHeal)
                {
                    data.ExtendedAdd_Battle(new Extended_MagicThread());
                }
            }
        }
    }
}
