/*
 * Adds hit and forces Cri on paid skills aimed at an enemy whose next queued skill has CastSpeed 0
 * or 1; the damage value passes through unchanged.
 */
using GameDataEditor;
using Map;
namespace EItem
{
    public class Analyticalscope : EquipBase, IP_DamageChange
    {
        public int DamageChange(Skill SkillD, BattleChar Target, int Damage, ref bool Cri)
        {
            if (!SkillD.FreeUse)
            {
                if(Target is BattleEnemy)
                {
                    BattleEnemy BE = Target as BattleEnemy;
                    // An enemy with an empty queue, or whose first queued skill has CastSpeed 2,
                    // gets no forced Cri.
                    if(BE.SkillQueue.Count != 0)
                    {
                        if(BE.SkillQueue[0].CastSpeed == 0 || BE.SkillQueue[0].CastSpeed == 1)
                        {
                            Cri = true;
                        }
                    }
                }
            }
            return Damage;
        }
        public override void Init()
        {
            base.Init();
            PlusStat.hit = 7;
        }
    }
}
