/*
 * Equipment raising def, atk, HIT_CC and RES_CC. Once at battle start, it puts B_Taunt on every
 * enemy in EnemyList, with the wearer as the buff's user.
 */
using GameDataEditor;
using UnityEngine;
namespace EItem
{
    public class GuardsCertificate : EquipBase, IP_BattleStart_Ones
    {
        public void BattleStart(BattleSystem Ins)
        {
            foreach(BattleEnemy data in Ins.EnemyList)
            {
                data.BuffAdd(GDEItemKeys.Buff_B_Taunt, BChar, false, 50);
            }
        }
        public override void Init()
        {
            base.Init();
            PlusStat.def = 15;
            PlusStat.atk = 2;
            PlusStat.HIT_CC = 20;
            PlusStat.RES_CC = 20;
        }
    }
}
