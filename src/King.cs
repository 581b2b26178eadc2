/*
 * Runs a two-phase boss fight. In phase 1 the passive P_King holds the King at 450 HP and adds
 * P1_Half, which makes it invincible and locks its AI to one skill. It stays that way until the
 * P2Start skill sets Ai_King.Phase to 2, removes P1_Half, kills the minion_0 enemies and spawns
 * minion_1. During phase 1 a marker extension walks along the ally hand, and playing the marked
 * card strengthens bosses. Allies picked through a card choice get a stacking stun that links to a
 * minion_0 and kills both after enough turns. Phase 2 adds a shield buff that floods the hand with
 * max-HP damage cards each turn, and a buff that reshapes draws.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
public class Ai_King : AI
{
    /// <summary>
    /// Starts at 1. S_S4_King_P2Start sets it to 2, and P_King checks it so its hand marking and HP
    /// hold apply only in phase 1.
    /// </summary>
    public int Phase = 1;
    /// <summary>
    /// Set by an ActionCount 1 call when no minion_0 is alive. A later ActionCount 0 call, with
    /// still no minion, uses it up to pick Skills[0].
    /// </summary>
    public bool Skill_0_Useflag = false;
    public override int SpeedChange(Skill skill, int ActionCount, int OriginSpeed)
    {
        // For each phase-start skill, every crowd-control buff on the King is removed before 0 is
        // returned.
        if (skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2Start)
        {
            List<Buff> a = BChar.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false);
            foreach (Buff i in a)
            {
                i.SelfDestroy();
            }
            return 0;
        }
        if (skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2_0)
        {
            return 99;
        }
        if (skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2_1)
        {
            // P2_1 clears CC and returns 0 only until the King carries B_S4_King_P2_P, which
            // S_S4_King_P2_1 applies. After that it returns 1.
            if (!BChar.BuffFind(GDEItemKeys.Buff_B_S4_King_P2_P))
            {
                List<Buff> a = BChar.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false);
                foreach (Buff i in a)
                {
                    i.SelfDestroy();
                }
                return 0;
            }
            return 1;
        }
        if (skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2Start_0)
        {
            List<Buff> a = BChar.GetBuffs(BattleChar.GETBUFFTYPE.CC, false, false);
            foreach (Buff i in a)
            {
                i.SelfDestroy();
            }
            return 0;
        }
        return base.SpeedChange(skill, ActionCount, OriginSpeed);
    }
    public override Skill SkillSelect(int ActionCount)
    {
        // 1페이즈
        if (Phase == 1)
        {
            // While B_S4_King_P2Start_S is on the King, or P2Start is already queued, no skill is
            // picked.
            if (BChar.BuffFind(GDEItemKeys.Buff_B_S4_King_P2Start_S) || (BChar.SkillQueue.Find((CastingSkill a) => a.skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2Start) != null))
            {
                return null;
            }
            // Under P1_Half the King picks Skills[3] on every action.
            if (BChar.BuffFind(GDEItemKeys.Buff_B_S4_King_P1_Half))
            {
                return BChar.Skills[3];
            }
            List<Skill> q = new List<Skill>
            {
                BChar.Skills[1],
                BChar.Skills[2]
            };
            // Example with no minion_0 alive: an ActionCount 1 call sets the flag and returns
            // Skills[1], then an ActionCount 0 call returns Skills[0] and clears the flag. With a
            // minion alive, ActionCount 0 returns Skills[2]. Other counts pick Skills[1] or
            // Skills[2] at random.
            if (ActionCount == 1)
            {
                if (Skill_0_Useflag == false)
                {
                    if (BattleSystem.instance.EnemyList.Find((BattleEnemy a) => a.Info.KeyData == GDEItemKeys.Enemy_S4_King_minion_0) == null)
                    {
                        Skill_0_Useflag = true;
                    }
                }
                return q[0];
            }
            else if (ActionCount == 0)
            {
                if (BattleSystem.instance.EnemyList.Find((BattleEnemy a) => a.Info.KeyData == GDEItemKeys.Enemy_S4_King_minion_0) == null && Skill_0_Useflag == true)
                {
                    Skill_0_Useflag = false;
                    return BChar.Skills[0];
                }
                return q[1];
            }
            return q.Random();
        }



        if (Phase == 2)
        {
            if (BChar.BuffFind(GDEItemKeys.Buff_B_S4_King_P2Start_S) || (BChar.SkillQueue.Find((CastingSkill a) => a.skill.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2Start) != null))
            {
                return null;
            }
            // Phase 2 gives Skills[5] for ActionCount 0 and Skills[4] otherwise. A phase other
            // than 1 or 2 yields null.
            if (ActionCount == 0)
            {
                return BChar.Skills[5];
            }
            return BChar.Skills[4];
        }
        return null;
    }
}
public class P_King : Buff, IP_HPChange, IP_BattleStart_Ones //킹
{
    public Ai_King MainAI;
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Found lazily from the holder's AI. It stays null when that AI is not an Ai_King.
        if (MainAI == null)
        {
            MainAI = (BChar as BattleEnemy).Ai as Ai_King;
        }
        if (MainAI != null && MainAI.Phase == 1)
        {
            // In phase 1, whenever the hand is not empty and no card carries S4_King_Ex_0, the
            // first card gets one. This brings the mark back after the marked card leaves the
            // hand.
            if (BattleSystem.instance.AllyTeam.Skills.Count != 0)
            {
                bool flag = false;
                foreach (Skill i in BattleSystem.instance.AllyTeam.Skills)
                {
                    if (i.ExtendedFind("S4_King_Ex_0") != null)
                    {
                        flag = true;
                    }
                }
                if (!flag)
                {
                    BattleSystem.instance.AllyTeam.Skills[0].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_S4_King_Ex_0));
                }
            }
        }
    }

    public void BattleStart(BattleSystem Ins)
    {
        BattleSystem.DelayInput(Start());
    }
    public IEnumerator Start()
    {

        // KingFlag values 0 to 6 each pick one opening line. Any other value shows none.
        if (SaveManager.NowData.KingFlag == 0)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_0).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 1)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_1).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 2)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_2).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 3)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_3).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 4)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_4).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 5)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_5).Name, true, -1, 0f);
        }
        else if (SaveManager.NowData.KingFlag == 6)
        {
            yield return BattleText.InstBattleText_Co(BChar, new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_King_6).Name, true, -1, 0f);
        }

        // KingFlag then moves up by one and wraps to 0 after 6, so the next battle start shows the
        // next line. For example 2 becomes 3, and 6 becomes 0.
        if (SaveManager.NowData.KingFlag >= 6)
        {
            SaveManager.NowData.KingFlag = 0;
        }
        else
        {
            SaveManager.NowData.KingFlag++;
        }

        // When the Control character is an ally, its line is queued after the King's.
        if (BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Control) != null)
        {
            BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Control),
                new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_NarhanBattle).Name));
        }
    }
    public void HPChange(BattleChar Char, bool Healed)
    {
        // Checks the King's own HP, not Char. In phase 1, HP at or below 450 is reset to exactly
        // 450 and P1_Half is added, which keeps the King invincible and on Skills[3] until P2Start
        // removes the buff.
        if (MainAI.Phase == 1 && BChar.HP <= 450)
        {
            BChar.Info.Hp = 450;
            BChar.BuffAdd(GDEItemKeys.Buff_B_S4_King_P1_Half, BChar);
            if (MainAI.Phase == 1)
            {
                (BChar as BattleEnemy).ChangeSprite(((BChar as BattleEnemy).MyComponent as C_King).Phase_1_2);
                BChar.UI.CharShake.ShakeEndbled(BChar.UI.CharShake.StartAmount.x, BChar.UI.CharShake.StartAmount.y, BChar.UI.CharShake.StartDelay);
            }
        }
    }
}
public class B_S4_King_P1_1_T : Buff
{
    public override void BuffStat()
    {
        base.BuffStat();
        // Heal taken falls by 33 per stack, so 2 stacks give -66.
        PlusStat.HEALTaken = -33 * StackNum;
    }
}
public class S_S4_King_P1_0 : Skill_Extended//사망시 폭발 카드 추가
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        List<Skill> TempSkills = new List<Skill>();
        List<BattleAlly> SkillTargetsNum = new List<BattleAlly>();
        // Allies are picked with Random(2). One P1_0_0 temp skill owned by each picked ally is
        // built, and the choice is queued only if at least one skill was made.
        SkillTargetsNum.AddRange(BattleSystem.instance.AllyList.Random(2));
        foreach (BattleAlly i in SkillTargetsNum)
        {
            TempSkills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_S4_King_P1_0_0, i, i.MyTeam));
        }
        if (TempSkills.Count != 0)
        {
            BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(TempSkills, Del,
            I2.Loc.ScriptLocalization.System_SkillSelect.King_0, false, false, true));
        }
    }
    public void Del(SkillButton Mybutton)
    {
        // The ally who owns the chosen card gets B_S4_King_minion_0_0_T, applied by the King.
        Mybutton.Myskill.Master.BuffAdd(GDEItemKeys.Buff_B_S4_King_minion_0_0_T, BChar);
    }
}
public class S4_King_Ex_0 : Skill_Extended, IP_SkillUseHand_Team
{
    public override void Init()
    {
        base.Init();
        OnePassive = true;
    }
    public override void SkillUseHand()
    {
        base.SkillUseHand();
        // Playing the marked card gives every boss enemy B_S4_King_P_0. Then the mark is passed
        // on.
        foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
        {
            if (i.Boss)
            {
                i.BuffAdd(GDEItemKeys.Buff_B_S4_King_P_0, i);
            }
        }
        SKillUseHand_Team(null);
    }
    public void SKillUseHand_Team(Skill skill)
    {
        // Num ends at the last hand index that holds this card. If none matches it stays 0, so the
        // mark goes to the second card.
        int Num = 0;
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i] == MySkill)
            {
                Num = i;
            }
        }
        // The mark is removed from this card before the next card gets a new one.
        this.SelfDestroy();
        try
        {
            // When this card is last in hand, Num + 1 equals Count, the indexer throws and the
            // empty catch swallows it. No card is marked until P_King.FixedUpdate adds one to the
            // first card in phase 1.
            if (Num + 1 <= BattleSystem.instance.AllyTeam.Skills.Count)
            {
                BattleSystem.instance.AllyTeam.Skills[Num + 1].ExtendedAdd(Skill_Extended.DataToExtended(GDEItemKeys.SkillExtended_S4_King_Ex_0));
            }
        }
        catch
        {

        }
    }
}
public class B_S4_King_P_0 : Buff//사망시 폭발 전략가 때리면 공증
{
    public override void Init()
    {
        base.Init();
        // Computed once in Init from the stack count at that moment: 1 stack gives +10 percent
        // damage.
        PlusPerStat.Damage = 10 * StackNum;
    }
}
public class B_S4_King_minion_0_0_T : Buff, IP_TurnEnd, IP_Awake//사망시 폭발
{
    BattleEnemy MainEnemy;
    public override void Init()
    {
        base.Init();
        PlusStat.Stun = true;
    }
    public void TurnEnd()
    {
        // Each turn end adds another stack, with Usestate_L as the user. Once the count reaches 4,
        // both the holder and the linked minion_0 die.
        BChar.BuffAdd(GDEItemKeys.Buff_B_S4_King_minion_0_0_T, Usestate_L);
        if (StackNum >= 4)
        {
            BChar.Dead();
            MainEnemy.Dead();
        }
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Links to a minion_0 on the field, the last one in list order if there are several. If
        // that minion dies, the buff removes itself.
        if (MainEnemy == null)
        {
            foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
            {
                if (i.Info.KeyData == GDEItemKeys.Enemy_S4_King_minion_0)
                {
                    MainEnemy = i;
                }
            }
        }
        if (MainEnemy != null)
        {
            if (MainEnemy.IsDead)
            {
                this.SelfDestroy();
            }
        }
        // At exactly 3 stacks the Animator's Warning flag is set, one stack before the kill at 4.
        if (StackNum == 3)
        {
            BE.GetComponent<Animator>().SetBool("Warning", true);
        }
    }

    public void Awake()
    {
        // On the first stack with no linked minion_0, a new minion_0 is spawned.
        if (StackNum == 1)
        {
            if (MainEnemy == null)
            {
                BattleSystem.DelayInput(BattleSystem.instance.NewEnemyAutoPos(GDEItemKeys.Enemy_S4_King_minion_0));
            }
        }
    }
}
public class B_S4_King_P1_Half : Buff, IP_SkillUse_User
{
    public override void Init()
    {
        base.Init();
        // Invincible while present. Removed when its holder uses P2Start.
        PlusStat.invincibility = true;
    }
    bool flag = false;
    public void SkillUse(Skill SkillD, List<BattleChar> Targets)
    {
        if (SkillD.MySkill.KeyID == GDEItemKeys.Skill_S_S4_King_P2Start)
        {
            this.SelfDestroy();
        }
    }
}
public class S_S4_King_P2Start : Skill_Extended //페이즈 2 진입
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // The phase changes only when the user is an enemy whose AI is an Ai_King.
        if (BChar is BattleEnemy)
        {
            ((BChar as BattleEnemy).Ai as Ai_King).Phase = 2;
        }
        // Every phase-1 minion_0 dies. Each B_S4_King_minion_0_0_T linked to one then removes
        // itself in FixedUpdate.
        foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
        {
            if (i.Info.KeyData == GDEItemKeys.Enemy_S4_King_minion_0)
            {
                i.Dead();
            }
        }
        // The minion_1 queue is spawned before EnemyTaunt is queued, because EnemyTaunt looks up
        // minion_1 when it runs.
        BattleSystem.DelayInput(BattleSystem.instance.NewEnemy(GDEItemKeys.EnemyQueue_Queue_S4_King_Minion1));
        BattleSystem.DelayInput(EnemyTaunt());

        List<Skill> TempSkills = new List<Skill>();
        List<BattleAlly> SkillTargetsNum = new List<BattleAlly>();
        SkillTargetsNum.AddRange(BattleSystem.instance.AllyList.Random(2));
        foreach (BattleAlly i in SkillTargetsNum)
        {
            TempSkills.Add(Skill.TempSkill(GDEItemKeys.Skill_S_S4_King_P1_0_0, i, i.MyTeam));
        }
        // Allies are picked the same way as in S_S4_King_P1_0, but the card choice is offered only
        // when Difficalty is 2.
        if (SaveManager.Difficalty == 2)
        {
            if (TempSkills.Count != 0)
            {
                BattleSystem.instance.EffectDelays.Enqueue(BattleSystem.I_OtherSkillSelect(TempSkills, Del,
                I2.Loc.ScriptLocalization.System_SkillSelect.King_0, false, false, true));
            }
        }
    }
    public IEnumerator EnemyTaunt()
    {
        // Only the first minion_1 gets taunt, and only the first King_0 gets P2Start_S, which
        // makes it invincible and keeps its AI idle.
        foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
        {
            if (i.Info.KeyData == GDEItemKeys.Enemy_S4_King_minion_1)
            {
                i.BuffAdd(GDEItemKeys.Buff_B_EnemyTaunt, i);
                break;
            }
        }
        foreach (BattleEnemy i in BattleSystem.instance.EnemyList)
        {
            if (i.Info.KeyData == GDEItemKeys.Enemy_S4_King_0)
            {
                i.BuffAdd(GDEItemKeys.Buff_B_S4_King_P2Start_S, i);
                break;
            }
        }
        yield return null;
    }
    public void Del(SkillButton Mybutton)
    {
        Mybutton.Myskill.Master.BuffAdd(GDEItemKeys.Buff_B_S4_King_minion_0_0_T, BChar);
    }
}
public class S_S4_King_P2Start_1 : Skill_Extended
{
    public int Per = 40;
    public int BuffPer = 20;
    public override void Init()
    {
        base.Init();
        if (SaveManager.Difficalty == 2)
        {
            Per = 50;
        }
        IsDamage = true;
    }
    public override void DiscardSingle(bool Click)
    {
        // Discarding still fires the card, because it is queued for a random use by its owner.
        // base is not called.
        BattleSystem.DelayInputAfter(BattleSystem.instance.SkillRandomUseIenum(BChar, MySkill));
    }
    public override string DescExtended(string desc)
    {
        return base.DescExtended(desc).Replace("&a", Per.ToString());
    }
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Example, assuming PerToNum returns that percent of max HP: at 80 max HP and Per 40 this
        // gives 32. With 2 stacks of P2Start_1_T, 40 percent more adds another 32, for 64 base
        // damage with 100 penetration. The float is truncated to int.
        float NewDMG = Misc.PerToNum(Targets[0].GetStat.maxhp, Per);
        if (Targets[0].BuffFind(GDEItemKeys.Buff_B_S4_King_P2Start_1_T))
        {
            NewDMG += Misc.PerToNum(Targets[0].GetStat.maxhp, BuffPer * Targets[0].BuffReturn(GDEItemKeys.Buff_B_S4_King_P2Start_1_T).StackNum);
        }
        PlusSkillStat.Penetration = 100;
        SkillBasePlus.Target_BaseDMG = (int)NewDMG;
    }
}
public class B_S4_King_P2Start_1_T : Buff
{
    public int BuffPer = 20;

    public override string DescExtended()
    {
        // Shows the same 20-per-stack share that the damage card adds, so 3 stacks read 60.
        return base.DescExtended().Replace("&a", (BuffPer * StackNum).ToString());
    }
}
public class B_S4_King_P2Start_S : Buff, IP_TurnEnd, IP_PlayerTurn
{
    int TurnNum = 0;
    public override void Init()
    {
        base.Init();
        PlusStat.invincibility = true;
    }
    public void TurnEnd()
    {
        // Once the King is the only enemy left, invincibility ends at turn end, or at the next
        // player turn.
        if (BattleSystem.instance.EnemyList.Count == 1)
        {
            this.SelfDestroy();
        }
    }
    public override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    public void Turn()
    {
        if (BattleSystem.instance.EnemyList.Count == 1)
        {
            this.SelfDestroy();
        }
        else
        {
            // Otherwise each player turn adds 2 + TurnNum P2Start_1 cards owned by LucyChar: 2 on
            // the first turn, 3 on the next, and so on.
            for (int a = 2, i = 0; i < a + TurnNum; i++)
            {
                BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GDEItemKeys.Skill_S_S4_King_P2Start_1, BattleSystem.instance.AllyTeam.LucyChar,
                BattleSystem.instance.AllyTeam), true);
            }
            TurnNum++;
        }
    }
}
public class B_S4_King_minion_1_P : Buff, IP_Dead, IP_DamageTake//손패에서 마지막으로 적에게 데미지 받은 사람 버리기
{
    public BattleChar LastHit;
    public void DamageTake(BattleChar User, int Dmg, bool Cri, ref bool resist, bool NODEF = false, bool NOEFFECT = false)
    {
        // Only hits of at least 1 damage from a non-dummy user update LastHit, and each such hit
        // overwrites it.
        if (User != null)
        {
            if (User.Dummy == false)
            {
                if (Dmg >= 1)
                {
                    LastHit = User;
                }
            }
        }
    }
    public void Dead()
    {
        List<Skill> Temp = new List<Skill>();
        // The hand cards whose Master is LastHit are collected first and wasted afterwards, so the
        // hand list is not walked while Waste runs.
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i].Master == LastHit)
            {
                Temp.Add(BattleSystem.instance.AllyTeam.Skills[i]);
            }
        }
        foreach (Skill i in Temp)
        {
            i.MyButton.Waste();
        }
    }
}
public class B_S4_King_P2_P : Buff, IP_TurnEnd
{
    public override void FixedUpdate()
    {
        base.FixedUpdate();
        // Every frame, each ally's basic skill except S_Mement_P is marked Disposable, on both its
        // button data and BasicSkill.
        foreach (BattleAlly i in BattleSystem.instance.AllyList)
        {
            if (i.MyBasicSkill.buttonData.MySkill.KeyID != GDEItemKeys.Skill_S_Mement_P)
            {
                i.MyBasicSkill.buttonData.Disposable = true;
                i.BasicSkill.Disposable = true;
            }
        }
    }
    public void TurnEnd()
    {
        // Two separate offers are queued at each turn end.
        BattleSystem.DelayInputAfter(Turns());
        BattleSystem.DelayInputAfter(Turns());
    }
    public IEnumerator Turns()
    {
        List<Skill> Skills = new List<Skill>();
        // Copying the deck lets picks be removed without touching it. Up to two distinct cards are
        // taken, fewer for a smaller deck, and nothing is offered for an empty deck.
        foreach (var i in BattleSystem.instance.AllyTeam.Skills_Deck)
        {
            Skills.Add(i);
        }
        List<Skill> TempSkills = new List<Skill>();
        for (int i = 0; i < 2; i++)
        {
            if (Skills.Count == 0)
            {
                break;
            }
            Skill SR = Skills.Random();
            TempSkills.Add(SR);
            Skills.Remove(SR);
        }

        if (TempSkills.Count != 0)
        {
            BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(TempSkills, Del,
            I2.Loc.ScriptLocalization.System_SkillSelect.King_1, false, true, true));
        }
        yield return null;
    }
    public void Del(SkillButton Mybutton)
    {
        // The chosen card is drawn, and Except is called on it as it is drawn.
        BattleSystem.instance.AllyTeam.Draw(Mybutton.Myskill, DrawInput);
    }
    public void DrawInput(Skill skill)
    {
        skill.Except();
    }
}
public class Extended_S4_King_P2_P : Skill_Extended
{
    public override void Init()
    {
        base.Init();
        MySkill.isExcept = true;
    }
}
public class B_S4_King_P2_0_T : Buff
{
    public override void Init()
    {
        base.Init();
        // Dodge falls by 4 per stack.
        PlusStat.dod = -4 * StackNum;
    }
}
public class S4_King_LastAttack : Skill_Extended
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        // Kills the first target outright, without calling the base use.
        Targets[0].Dead();
    }
}
public class B_S4_King_P2_Last : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.Stun = true;
    }
}
public class S_S4_King_P2_1 : Skill_Extended //기계 장치 리셋
{
    public override void SkillUseSingle(Skill SkillD, List<BattleChar> Targets)
    {
        base.SkillUseSingle(SkillD, Targets);
        // Only the first use applies P2_P and Armor_P_1, switches to the Phase_2 sprite and queues
        // the Control lines. It also changes Ai_King.SpeedChange for P2_1 from 0 to 1.
        if (BChar.BuffFind(GDEItemKeys.Buff_B_S4_King_P2_P) == false)
        {
            BChar.BuffAdd(GDEItemKeys.Buff_B_S4_King_P2_P, BChar);
            BChar.BuffAdd(GDEItemKeys.Buff_B_Armor_P_1, BChar);
            (BChar as BattleEnemy).ChangeSprite(((BChar as BattleEnemy).MyComponent as C_King).Phase_2);
            if (BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Control) != null)
            {
                BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Control),
                new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_NarhanBattle1).Name));
                BattleSystem.DelayInput(BattleText.InstBattleTextAlly_Co(BattleSystem.instance.AllyList.Find(a => a.Info.KeyData == GDEItemKeys.Character_Control),
                new GDESpecialKeyData(GDEItemKeys.SpecialKey_SPK_NarhanBattle2).Name));
            }
        }
    }
}
