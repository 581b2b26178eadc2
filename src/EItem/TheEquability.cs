/*
 * Equipment adding defense and hit that, when an ally is targeted by a skill whose targets exclude
 * the wearer, offers to guard each target at 0 HP or below. One S_Bodyguard skill per such target,
 * plus an S_Bodyguard_1 option, is queued as an I_OtherSkillSelect effect with Del as callback,
 * and picking a Bodyguard skill swaps the wearer into that target's place in the saved target
 * list.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using I2.Loc;
namespace EItem
{
    public class TheEquability : EquipBase, IP_TargetedAlly
    {
        public override void Init()
        {
            PlusStat.def = 15;
            PlusStat.hit = 3;
            base.Init();
        }

        public IEnumerator Targeted(BattleChar Attacker, List<BattleChar> SaveTargets, Skill skill)
        {
            // 타겟 안에 자신이 있는지 찾기
            bool find = false;
            for (int i = 0; i < SaveTargets.Count; i++)
            {
                if (SaveTargets[i] == BChar)
                {
                    find = true;
                    break;
                }
            }
            if (!find)
            {
                // 타겟이 해골 상태일때 숄더랑 바꿀 수 있음
                if (BChar.Info.KeyData != GDEItemKeys.Character_Phoenix)
                {
                    List<Skill> skills = new List<Skill>();
                    foreach (var item in SaveTargets)
                    {
                        if (item.HP <= 0)
                        {
                            skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Bodyguard, BChar, BChar.MyTeam));
                            // Each Bodyguard skill carries its own target and a reference to the
                            // shared SaveTargets list, so Del edits the attacker's list in place.
                            Extended_BodyGuard skillex = skills[skills.Count - 1].ExtendedFind("Extended_BodyGuard") as Extended_BodyGuard;
                            skillex.Target = item;
                            skillex.SaveTargets = SaveTargets;
                        }
                    }
                    // The S_Bodyguard_1 option is added only when at least one guard option
                    // exists.
                    if (skills.Count != 0)
                    {
                        skills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_Bodyguard_1, BChar, BChar.MyTeam));
                        // The choice runs later through EffectDelays; this coroutine only queues
                        // it, yields once and ends.
                        BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(skills, Del, ScriptLocalization.UI_Battle_Item.BodyGuardNeck_0, false, false, true));
                    }
                }
            }
            yield return null;
        }

        public void Del(SkillButton Mybutton)
        {
            // If the picked skill has no Extended_BodyGuard, Del changes nothing.
            if (Mybutton.Myskill.ExtendedFind("Extended_BodyGuard") != null)
            {
                Extended_BodyGuard skillex = null;
                skillex = Mybutton.Myskill.ExtendedFind("Extended_BodyGuard") as Extended_BodyGuard;
                for (int i = 0; i < skillex.SaveTargets.Count; i++)
                {
                    // Only the first slot holding the target is replaced: targets [A, B] with B
                    // guarded become [A, wearer].
                    if (skillex.SaveTargets[i] == skillex.Target)
                    {
                        skillex.SaveTargets[i] = BChar;
                        break;
                    }
                }
            }
        }
    }
}
