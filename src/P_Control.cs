/*
 * Passive that, on PlayerTurn_EnemyAfter, gives B_Control_P to one enemy with a queued skill. If
 * any boss is present the pick is random. Otherwise it is the enemy whose first queued skill has
 * the highest CastSpeed above 1, with a random pick as the fallback. Nothing happens when no enemy
 * has a queued skill.
 */
using GameDataEditor;
using System.Collections.Generic;

public class P_Control : Passive_Char, IP_PlayerTurn_EnemyAfter
{
    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }

    public void PlayerTurn_EnemyAfter()
    {
        if (BattleSystem.instance.EnemyList.Count > 0)
        {
            // Boss is set by any enemy in EnemyList, even one whose SkillQueue is empty.
            bool Boss = false;
            List<BattleEnemy> Enemys = new List<BattleEnemy>();
            foreach (BattleEnemy enemy in BattleSystem.instance.EnemyList)
            {
                if (enemy.Boss)
                {
                    Boss = true;
                }
                if (enemy.SkillQueue.Count > 0)
                {
                    Enemys.Add(enemy);
                }
            }

            if (Boss)
            {
                if (Enemys.Count > 0)
                {
                    Enemys.Random().BuffAdd(GDEItemKeys.Buff_B_Control_P, BChar, false);
                }
            }
            else
            {
                if (Enemys.Count > 0)
                {
                    // Num starts at 1, so only a CastSpeed of 2 or more can replace the random
                    // pick, and ties keep the earliest enemy. Speeds 1, 3, 3 pick the second
                    // enemy; speeds 1, 1 keep the random one.
                    int Num = 1;
                    BattleEnemy PickEnemy = Enemys.Random();
                    foreach (BattleEnemy enemy in Enemys)
                    {
                        if (enemy.SkillQueue[0].CastSpeed > Num)
                        {
                            PickEnemy = enemy;
                            Num = enemy.SkillQueue[0].CastSpeed;
                        }
                    }
                    PickEnemy.BuffAdd(GDEItemKeys.Buff_B_Control_P, BChar, false);
                }
            }
        }
    }
}
