/*
 * Equipment with +15 percent damage, heal and max HP that copies each hand skill used by a
 * teammate who is neither the wearer nor IsLucy into the wearer's MyBasicSkill through SkillInput.
 */
using Map;
using GameDataEditor;
namespace EItem
{
    public class HalfMask : EquipBase, IP_SkillUseHand_Team
    {
        public override void Init()//스탯 기본 설정
        {
            base.Init();

            PlusPerStat.Damage = 15;
            PlusPerStat.Heal = 15;
            PlusPerStat.MaxHP = 15;
        }
        public void SKillUseHand_Team(Skill skill)
        {
            if (!skill.Master.IsLucy && skill.Master != BChar)
            {
                Skill SkillBasic = skill.CloneSkill(true, BChar);
                (BChar as BattleAlly).MyBasicSkill.SkillInput(SkillBasic);
            }
        }
    }
}
