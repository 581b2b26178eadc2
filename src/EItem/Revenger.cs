/*
 * Equipment that raises AggroPer, def and atk at a cost of 15 dod. It gives the wearer B_Revenger
 * whenever an opposing damaging skill without PlusHit hits or misses it, with Hit and Dodge
 * applying the same test.
 */
using GameDataEditor;
using System.Collections;
using UnityEngine;

namespace EItem
{
    public class Revenger : EquipBase, IP_Hit, IP_Dodge
    {
        public override void Init()
        {
            base.Init();
            PlusStat.AggroPer = 33;
            PlusStat.def = 10;
            PlusStat.atk = 2;
            PlusStat.dod = -15;
        }
        public void Hit(SkillParticle SP, int Dmg, bool Cri)
        {
            // Non-damaging skills, skills from the wearer's own side and PlusHit skills add
            // nothing.
            if (SP.SkillData.IsDamage && SP.UseStatus.Info.Ally != BChar.Info.Ally && !SP.SkillData.PlusHit)
            {
                BChar.BuffAdd(GDEItemKeys.Buff_B_Revenger, BChar);
            }
        }
        public void Dodge(BattleChar Char, SkillParticle SP)
        {
            if (SP.SkillData.IsDamage && SP.UseStatus.Info.Ally != BChar.Info.Ally && !SP.SkillData.PlusHit)
            {
                BChar.BuffAdd(GDEItemKeys.Buff_B_Revenger, BChar);
            }
        }
        public IEnumerator Wait()
        {
            yield return new WaitForSeconds(0.5f);
        }
    }
}
