/*
 * Equipment that cuts crihit by 10. After each non-basic skill the wearer uses, it grants
 * B_MissChain_P if that buff is absent, or adds it again when its first stack has at most 1
 * RemainTime left.
 */
using GameDataEditor;
using Map;
namespace EItem
{
    public class FlameShieldGenerator : EquipBase, IP_SkillUse_User_After
    {
        public override void Init()
        {
            PlusStat.crihit = -10;
            base.Init();
        }
        public void SkillUseAfter(Skill SkillD)
        {
            if (!SkillD.BasicSkill)
            {
                // A stack with 2 or more RemainTime is left untouched.
                if(BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P) && BChar.BuffReturn(GDEItemKeys.Buff_B_MissChain_P).StackInfo[0].RemainTime <= 1)
                {
                    BChar.BuffAdd(GDEItemKeys.Buff_B_MissChain_P, BChar);
                }
                else if (!BChar.BuffFind(GDEItemKeys.Buff_B_MissChain_P))
                {
                    BChar.BuffAdd(GDEItemKeys.Buff_B_MissChain_P, BChar);
                }
            }
        }
    }
}
