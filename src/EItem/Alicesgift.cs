/*
 * Equipment that adds flat stats and gives the wearer's basic attack 2 extra base damage. Each
 * frame in battle it looks through the wearer's basic skills and attaches Alicesgift_Ex where it
 * is missing. The extension then raises Target_BaseDMG on skills that deal target damage.
 */
using GameDataEditor;
using Map;
namespace EItem
{
    public class Alicesgift : EquipBase
    {
        public override void Init()
        {
            PlusStat.hit = 3;
            PlusStat.cri = 5;
            PlusStat.HIT_DOT = 20;
            PlusPerStat.Damage = 10;
        }//평타에다가 추가
        public override void FixedUpdate()
        {
            base.FixedUpdate();
            if (BattleSystem.instance != null)
            {
                foreach (Skill data in BattleSystem.instance.AllyTeam.Skills_Basic)
                {
                    if (data != null && data.Master.Info == MyChar)
                    {
                        // The name check keeps the extension from stacking across frames, and
                        // break limits this loop to one addition per frame.
                        if (data.ExtendedFind(nameof(Alicesgift_Ex)) == null)
                        {
                            data.ExtendedAdd(new Alicesgift_Ex());
                            break;
                        }
                    }
                }
                // Repeats the attachment for the basic skill button of the wearer's living
                // BattleAlly.
                foreach (BattleChar data in BattleSystem.instance.AllyTeam.AliveChars)
                {
                    if (data != null && data.Info == MyChar && (data as BattleAlly).MyBasicSkill != null && (data as BattleAlly).MyBasicSkill.buttonData != null)
                    {
                        if ((data as BattleAlly).MyBasicSkill.buttonData.ExtendedFind(nameof(Alicesgift_Ex)) == null)
                        {
                            (data as BattleAlly).MyBasicSkill.buttonData.ExtendedAdd(new Alicesgift_Ex());
                            break;
                        }
                    }
                }
            }
        }
    }
}

public class Alicesgift_Ex : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        BasicOption = true;
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Only skills with a target effect and nonzero original target damage get the bonus;
        // skills with zero target damage stay unchanged.
        if (MySkill.MySkill.Effect_Target != null && MySkill.TargetDamageOriginal != 0)
        {
            SkillBasePlus.Target_BaseDMG = 2;
        }
    }
}
