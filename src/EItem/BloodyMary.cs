/*
 * Equipment adding heal bonus; when its wearer dies, the ally party barrier is set, not added, to
 * three times the wearer's reg stat, truncated.
 */
namespace EItem
{
    public class BloodyMary : EquipBase, IP_Dead
    {
        public void Dead()
        {
            BattleSystem.instance.AllyTeam.partybarrier.BarrierHP = (int)BChar.GetStat.reg * 3;
        }

        public override void Init()
        {
            PlusPerStat.Heal = 13;
            base.Init();
        }
    }
}
