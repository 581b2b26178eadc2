/*
 * Equipment adding dodge, RES_CC, speed and HIT_DEBUFF that, at each turn end, heals an ally
 * wearer whose HP is below its Recovery value.
 */
using EItem;
using I2.Loc;
namespace EItem
{
    public class RepotersFootprint : EquipBase, IP_TurnEnd
    {
        public override void Init()
        {
            PlusStat.dod = 8;
            PlusStat.RES_CC = 25;
            PlusStat.spd = 1;
            PlusStat.HIT_DEBUFF = 15;
            base.Init();
        }
        public void TurnEnd()
        {
            if (BChar is BattleAlly)
            {
                BattleAlly TempAlly = BChar as BattleAlly;
                if (TempAlly.HP < TempAlly.Recovery)
                {
                    // The heal is Misc.PerToNum of max HP with 15, capped at the gap to Recovery:
                    // with HP 40 and Recovery 50, it is at most 10.
                    int PlusNum = TempAlly.Recovery - TempAlly.HP;
                    int Num = (int)Misc.PerToNum(TempAlly.GetStat.maxhp, 15);
                    if (Num > PlusNum)
                    {
                        Num = PlusNum;
                    }
                    // The heal comes from BattleSystem's DummyChar rather than the wearer.
                    TempAlly.Heal(BattleSystem.instance.DummyChar, Num);
                }
            }

        }
    }
}
