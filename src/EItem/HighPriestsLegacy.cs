/*
 * Equipment adding heal bonus with hit and attack penalties; in battle it keeps an
 * Extended_HighPriestsLagacy on the wearer's basic skill, and on turn 1 it marks all the wearer's
 * team skills as Disposable.
 */
using UnityEngine;
namespace EItem
{
    public class HighPriestsLegacy : EquipBase, IP_PlayerTurn
    {
        public override void Init()
        {
            base.Init();
            PlusPerStat.Heal = 12;
            PlusStat.hit = -5;
            PlusStat.atk = -2;
        }

        public override void FixedUpdate()
        {
            try
            {
                if (BattleSystem.instance != null)
                {
                    // For a wearer that is not a BattleAlly the cast gives null and the access
                    // throws; the catch below swallows it, so nothing is added.
                    if ((BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedFind("Extended_HighPriestsLagacy") == null)
                    {
                        (BChar as BattleAlly).MyBasicSkill.buttonData.ExtendedAdd_Battle(new Extended_HighPriestsLagacy());
                    }
                }
            }
            catch
            {

            }
        }
        public void Turn()
        {
            // Only turn 1 has effect; later turns do nothing.
            if (BattleSystem.instance.TurnNum == 1)
            {
                foreach (Skill item in BChar.MyTeam.Skills)
                {
                    if (item.Master == BChar)
                    {
                        item.Disposable = true;
                    }
                }
                // Skills still in the deck are marked too, not only those in Skills.
                foreach (Skill item in BChar.MyTeam.Skills_Deck)
                {
                    if (item.Master == BChar)
                    {
                        item.Disposable = true;
                    }
                }
            }
        }
    }
}
