/*
 * Base decision logic for an enemy in battle. Set binds the controlled BattleEnemy. SkillSelect
 * picks a skill from that enemy's list, and TargetSelect turns the chosen skill's target type into
 * a list of BattleChar targets. AgrroReturn makes a weighted random pick among the player's
 * BattleAlly characters, and an active Taunt buff overrides that pick. From the enemy's side,
 * "ally" target types mean the EnemyList and "enemy" types mean the player's AllyList. Set must
 * run before the other methods, because they all dereference BChar.
 */
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;

public class AI
{
    /// <summary>
    /// The enemy this AI acts for. It is assigned by Set and read by every selection method.
    /// </summary>
    public BattleEnemy BChar;
    /// <summary>
    /// SkillSelect's random pick gives the skill whose MySkill.KeyID equals this key half the
    /// weight of the others. When no skill matches, every skill keeps equal weight.
    /// </summary>
    public string BeforeSkillKey;

    public bool MultySkill;

    public AI()
    {
    }

    public virtual void Set(BattleEnemy BE)
    {
        this.BChar = BE;
    }

    /// <summary>
    /// The base version ignores skill and ActionCount and returns OriginSpeed unchanged.
    /// </summary>
    public virtual int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        return OriginSpeed;
    }

    /// <summary>
    /// Returns null when the enemy has no skills, so callers must handle a null skill.
    /// </summary>
    public virtual Skill SkillSelect(int ActionCount)
    {
        if (this.BChar.Skills.Count == 0)
        {
            return null;
        }
        return this.SkillRandomSelect(this.BChar.Skills);
    }

    /// <summary>
    /// Each skill is added twice, then one copy of the first skill matching BeforeSkillKey is
    /// removed. For example, with skills A, B and C and BeforeSkillKey = A, the 6 entries drop to
    /// 5, so A has a 1/5 chance and B and C have 2/5 each.
    /// </summary>
    public Skill SkillRandomSelect(System.Collections.Generic.List<Skill> Skills)
    {
        List<Skill> list = new List<Skill>();
        list.AddRange(Skills);
        list.AddRange(Skills);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].MySkill.KeyID == BeforeSkillKey)
            {
                list.RemoveAt(i);
                // The loop stops right after the removal, so changing the list during the loop
                // never skips an index.
                break;
            }
        }

        return ListExtensions.Random(list);
    }

    /// <summary>
    /// Taunt comes first. Otherwise each candidate weighs 100 + AggroPer × (alive player characters
    /// − 1) when AggroPer &gt; 0, or 100 + AggroPer otherwise, with a floor of 0. With 3 alive
    /// characters, AggroPer 50 gives 200, −30 gives 70 and −150 gives 0.
    /// </summary>
    public BattleChar AgrroReturn(BattleAlly Except = null)
    {
        System.Collections.Generic.List<BattleAlly> list = new System.Collections.Generic.List<BattleAlly>();
        foreach (BattleAlly battleAlly in this.BChar.BattleInfo.AllyList)
        {
            // Vanished characters and the Except character are never candidates.
            if (!battleAlly.GetStat.Vanish && Except != battleAlly)
            {
                list.Add(battleAlly);
            }
        }
        // The first Taunt stack's UseState is returned directly, even when it is not in the
        // candidate list. This is skipped when that character is Except or vanished, or when this
        // enemy is dead.
        if (this.BChar.BuffFind("Taunt", false))
        {
            Buff buff = this.BChar.BuffReturn("Taunt", false);
            if (Except != buff.StackInfo[0].UseState && !buff.StackInfo[0].UseState.GetStat.Vanish && !this.BChar.IsDead)
            {
                return buff.StackInfo[0].UseState;
            }
        }
        if (Except != null)
        {
            list.Remove(Except);
        }
        int num = 0;
        foreach (BattleAlly battleAlly2 in list)
        {
            int num2 = 100;
            if (battleAlly2.GetStat.AggroPer > 0)
            {
                num2 += battleAlly2.GetStat.AggroPer * (this.BChar.BattleInfo.AllyTeam.AliveChars.Count - 1);
            }
            else
            {
                num2 += battleAlly2.GetStat.AggroPer;
            }
            if (num2 <= 0)
            {
                num2 = 0;
            }
            num += num2;
        }
        // Random.Range with int arguments excludes the upper bound, so max falls in [0, num − 1].
        int max = Random.Range(0, num);
        // Each candidate with positive weight owns the range [num3, num4). For weights 200, 70 and
        // 100 (num = 370), max = 250 falls in [200, 270) and picks the second candidate.
        // Candidates with weight 0 own no range.
        if (num > 1)
        {
            int num3 = 0;
            int num4 = 0;
            foreach (BattleAlly battleAlly3 in list)
            {
                int num5 = 100;
                if (battleAlly3.GetStat.AggroPer > 0)
                {
                    num5 += battleAlly3.GetStat.AggroPer * (this.BChar.BattleInfo.AllyTeam.AliveChars.Count - 1);
                }
                else
                {
                    num5 += battleAlly3.GetStat.AggroPer;
                }
                if (num5 > 0)
                {
                    if (num5 <= 0)
                    {
                        num5 = 0;
                    }
                    num4 += num5;
                    if (max >= num3 && max < num4)
                    {
                        return battleAlly3;
                    }
                    num3 += num5;
                }
            }
        }
        else if (list.Count != 0)
        {
            // With a total weight of 0 or 1, weighting cannot separate the candidates, so one is
            // picked uniformly.
            return ListExtensions.Random(list);
        }
        // Falls back to a uniform pick when the weighted walk returned nothing. The method returns
        // null only when no candidate exists.
        if (list.Count != 0)
        {
            return ListExtensions.Random(list);
        }
        return null;
    }

    /// <summary>
    /// Only checks whether any extension implements IP_TargetAI. It does not call TargetAI.
    /// </summary>
    public bool ReturnTargetAI(Skill SelectedSkill)
    {
        foreach (Skill_Extended skill_Extended in SelectedSkill.AllExtendeds)
        {
            if (skill_Extended as IP_TargetAI != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The first IP_TargetAI extension that returns a non-empty list decides the targets outright.
    /// Otherwise the skill's target key is matched by a run of separate if checks, and the result
    /// is empty when none matches.
    /// </summary>
    public virtual System.Collections.Generic.List<BattleChar> TargetSelect(Skill SelectedSkill)
    {
        System.Collections.Generic.List<BattleChar> list = new System.Collections.Generic.List<BattleChar>();
        foreach (Skill_Extended skill_Extended in SelectedSkill.AllExtendeds)
        {
            IP_TargetAI targetai = skill_Extended as IP_TargetAI;
            if (targetai != null)
            {
                System.Collections.Generic.List<BattleChar> targets = targetai.TargetAI(this.BChar);
                if (targets != null && targets.Count != 0)
                {
                    return targets;
                }
            }
        }
        List<BattleAlly> list2 = new System.Collections.Generic.List<BattleAlly>();
        foreach (BattleAlly battleAlly in this.BChar.BattleInfo.AllyList)
        {
            if (!battleAlly.GetStat.Vanish)
            {
                list2.Add(battleAlly);
            }
        }
        System.Collections.Generic.List<BattleEnemy> list3 = new System.Collections.Generic.List<BattleEnemy>();
        foreach (BattleEnemy battleEnemy in this.BChar.BattleInfo.EnemyList)
        {
            if (!battleEnemy.GetStat.Vanish)
            {
                list3.Add(battleEnemy);
            }
        }
        // Heal picks the lowest HP percentage among the non-vanished EnemyList, starting from this
        // enemy's own value. Because the comparison is >=, ties go to the later entry: with self
        // at 80% and two allies at 50%, the second 50% ally is chosen.
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_ally)
        {
            if (SelectedSkill.IsHeal)
            {
                int num = (int)Misc.NumToPer(this.BChar.GetStat.maxhp, this.BChar.HP);
                BattleChar item = this.BChar;
                foreach (BattleEnemy battleChar in list3)
                {
                    if (num >= Misc.NumToPer(battleChar.GetStat.maxhp, battleChar.HP))
                    {
                        num = (int)Misc.NumToPer(battleChar.GetStat.maxhp, battleChar.HP);
                        item = battleChar;
                    }
                }
                list.Add(item);
            }
            else
            {
                list.Add(ListExtensions.Random(list3));
            }
        }
        // Returns null, not an empty list, when no other enemy remains after removing self.
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_otherally)
        {
            list3.Remove(this.BChar);
            if (list3.Count == 0)
            {
                return null;
            }
            list.Add(ListExtensions.Random(list3));
        }
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy)
        {
            list.Add(this.AgrroReturn(null));
        }
        // The second target is another aggro pick that excludes the first. It is only tried when
        // the battle has at least 2 allies, and it is added only when that pick is not null.
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_enemy_PlusRandom)
        {
            list.Add(this.AgrroReturn(null));
            if (BattleSystem.instance.AllyList.Count >= 2)
            {
                BattleChar battleChar2 = this.AgrroReturn(list[0] as BattleAlly);
                if (battleChar2 != null)
                {
                    list.Add(battleChar2);
                }
            }
        }
        // Adds every non-vanished player character for which BattleSystem.IsSelect accepts the
        // skill.
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_enemy)
        {
            foreach (BattleAlly battleAlly3 in list2)
            {
                if (BattleSystem.IsSelect(battleAlly3, SelectedSkill))
                {
                    list.Add(battleAlly3);
                }
            }
        }
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_all_ally)
        {
            foreach (BattleEnemy battleChar3 in list3)
            {
                if (BattleSystem.IsSelect(battleChar3, SelectedSkill))
                {
                    list.Add(battleChar3);
                }
            }
        }
        // Player characters come first in the result, followed by enemies, each filtered by
        // IsSelect.
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_all)
        {
            using (List<BattleAlly>.Enumerator enumerator2 = list2.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    BattleAlly battleAlly5 = enumerator2.Current;
                    if (BattleSystem.IsSelect(battleAlly5, SelectedSkill))
                    {
                        list.Add(battleAlly5);
                    }
                }
            }
            using (List<BattleEnemy>.Enumerator enumerator3 = list3.GetEnumerator())
            {
                while (enumerator3.MoveNext())
                {
                    BattleEnemy battleChar4 = enumerator3.Current;
                    if (BattleSystem.IsSelect(battleChar4, SelectedSkill))
                    {
                        list.Add(battleChar4);
                    }
                }
            }
        }
        if (SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_self)
        {
            list.Add(this.BChar);
        }
        return list;
    }

    /// <summary>
    /// The base version does nothing each tick.
    /// </summary>
    public virtual void Update()
    {
    }
}
