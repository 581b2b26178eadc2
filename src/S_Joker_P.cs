/*
 * Joker fight buffs. B_Joker_P counts stacks on the Joker and mirrors them to its animator.
 * B_Joker_P_0 adds a stack for each non-Lucy skill the allies use from hand, and at four stacks
 * punishes that skill's user. On odd turns it also lets the player pick a deck card to be swapped
 * for a Joker_0 card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using DG.Tweening;
using DarkTonic.MasterAudio;
using I2.Loc;

public class B_Joker_P : Buff
{
    Animator JokerPAni;

    public B_Joker_P()
    {

    }

    public override void Init()
    {
        base.Init();
        // Updates the animator's Stack value when Init runs with the animator already cached.
        if (JokerPAni != null)
            JokerPAni.SetInteger("Stack", StackNum);
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (BE != null)
        {
            // Looks up the Animator from BE once BE exists, caches it and pushes the current stack
            // count.
            if (JokerPAni == null)
            {
                JokerPAni = BE.GetComponent<Animator>();
                JokerPAni.SetInteger("Stack", StackNum);
            }
        }
    }
}

public class B_Joker_P_0 : Buff, IP_SkillUseHand_Team, IP_PlayerTurn_1
{
    public bool DrawFlag = false;

    public B_Joker_P_0()
    {

    }

    bool textflag;
    bool CCFlag;

    public void SKillUseHand_Team(Skill skill)
    {
        // Lucy's skills do not build Joker stacks. Every other hand skill adds one to the Joker
        // enemy, if one is present.
        if (!skill.Master.IsLucy)
        {
            BattleChar Joker = BattleSystem.instance.EnemyList.Find(a => a.Info.KeyData == GDEItemKeys.Enemy_S2_Joker);
            if (Joker != null)
            {
                Joker.BuffAdd(GDEItemKeys.Buff_B_Joker_P, Joker);
                Buff JokerPY = Joker.BuffReturn(GDEItemKeys.Buff_B_Joker_P);
                if (JokerPY != null)
                {
                    // At four or more stacks the stack buff is removed and the skill's user takes
                    // 8 damage from the Joker and gets Rest with a value of 150. CCFlag lets the
                    // CC line play only once.
                    if (JokerPY.StackNum >= 4)
                    {
                        JokerPY.SelfDestroy();
                        skill.Master.Damage(Joker, 8);
                        skill.Master.BuffAdd(GDEItemKeys.Buff_B_Common_Rest, Joker, false, 150);
                        if (!CCFlag)
                        {
                            CCFlag = true;
                            BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.CC, false));
                        }
                    }
                }
            }
        }
    }
    public void Turn1()
    {
        // Runs on odd turns (1, 3, 5 and so on). It picks up to three distinct deck skills that
        // are not Joker_0 and offers them for selection.
        if (BattleSystem.instance.TurnNum % 2 == 1)
        {
            List<Skill> DeckList = new List<Skill>();
            foreach (Skill skill in BattleSystem.instance.AllyTeam.Skills_Deck)
            {
                if (skill.MySkill.KeyID != GDEItemKeys.Skill_S_Joker_0)
                    DeckList.Add(skill);
            }
            List<Skill> CardDecks = new List<Skill>();
            for (int i = 0; i < 3; i++)
            {
                if (DeckList.Count == 0)
                    break;
                Skill D = DeckList.Random();
                CardDecks.Add(D);
                DeckList.Remove(D);
            }
            if (CardDecks.Count != 0)
                BattleSystem.DelayInput(Turns(CardDecks));
        }
    }

    public IEnumerator Turns(List<Skill> skills)
    {
        // Turn 1 plays three intro lines and turn 3 plays one more. Later odd turns go straight to
        // the laugh and the selection.
        if (BattleSystem.instance.TurnNum == 1)
        {
            yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.Talk_0);
            yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.Talk_1);
            yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.Talk_2);
        }
        else if (BattleSystem.instance.TurnNum == 3)
        {
            yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.Talk_4);
        }
        MasterAudio.PlaySound("Laugh_03");
        BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(skills, Del, "......", false, true));
    }

    public void Del(SkillButton Mybutton)
    {
        // Puts a Lucy-owned Joker_0 at the chosen card's deck index, which moves the chosen card
        // one place down, then removes it. For example, a pick at index 4 leaves Joker_0 at index
        // 4. Talk_3 is shown once per buff.
        int TargetIndex = Mybutton.Myskill.Master.MyTeam.Skills_Deck.FindIndex(a => a == Mybutton.Myskill);
        Mybutton.Myskill.Master.MyTeam.Skills_Deck.Insert(TargetIndex, Skill.TempSkill(GDEItemKeys.Skill_S_Joker_0, BattleSystem.instance.AllyTeam.LucyChar, BattleSystem.instance.AllyTeam));
        Mybutton.Myskill.Master.MyTeam.Skills_Deck.Remove(Mybutton.Myskill);
        if (!textflag)
        {
            BattleSystem.DelayInput(BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_Enemy_Joker.Talk_3, false));
            textflag = true;
        }
    }
}
