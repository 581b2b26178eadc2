/*
 * Equipment with DeadImmune, atk, reg, HIT_DOT and HIT_DEBUFF that gives its wearer the
 * Buff_B_RemialPaint buff once at battle start.
 */
using GameDataEditor;
using UnityEngine;

namespace EItem
{
    public class RemialPaint : EquipBase, IP_BattleStart_Ones
    {
        public void BattleStart(BattleSystem Ins)
        {
            BChar.BuffAdd(GDEItemKeys.Buff_B_RemialPaint, BChar);
        }
        public override void Init()
        {
            base.Init();
            PlusStat.DeadImmune = 40;
            PlusStat.atk = 2;
            PlusStat.reg = 2;
            PlusStat.HIT_DOT = 20;
            PlusStat.HIT_DEBUFF = 20;
        }
    }
}
