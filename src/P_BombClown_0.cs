/*
 * Boss passive that keeps a set number of bomb cards in the allies' hand, runs the boss's HP
 * phases and shows the AP values. Init registers BV_S2_BombClownBombNum. Each player turn resets
 * the cheer flag, sets AutoDelete on the first hand card and tops up the bombs. BombAdd counts
 * Skill_S_BombClown_B_0 cards already in hand and adds the shortfall against BombNum, which rises
 * by one at 70% HP and again at 40%. S_BombClown_P writes On, AP1, AP2 and Ap2On, and FixedUpdate
 * shows them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using I2.Loc;
using DarkTonic.MasterAudio;

public class P_BombClown_0 : Buff, IP_PlayerTurn_1, IP_SkillUse_Target, IP_BossBattleLose
{
    /// <summary>
    /// The number of bombs to keep in the allies' hand. It starts at 1, and each phase adds one, so
    /// it reaches at most 3.
    /// </summary>
    public int BombNum = 1;
    /// <summary>
    /// Phase and Phase2 are latches so that each HP threshold fires only once.
    /// </summary>
    public bool Phase;
    public bool Phase2;
    /// <summary>
    /// S_BombClown_P sets On, AP1, AP2 and Ap2On; this class only reads them for the display.
    /// </summary>
    public bool On;
    public int AP1;
    public int AP2;
    public bool Ap2On;

    public override void Init()
    {
        // Registers the shared bomb state that Turn1, s_BombAdd and the kill-sound handlers read
        // through GetBattleValue.
        BattleSystem.instance.BattleValues.Add(new BV_S2_BombClownBombNum());
    }

    public void Turn1()
    {
        // The boss plays its opening sound and line only on the first turn.
        if (BattleSystem.instance.TurnNum == 1)
        {
            BattleSystem.DelayInput(this.BombStart());
        }
        // Resetting the flag lets the kill cheer play once again this turn.
        BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound = false;
        // The count guard skips setting AutoDelete when the hand is empty.
        if (BattleSystem.instance.AllyTeam.Skills.Count > 0)
            BattleSystem.instance.AllyTeam.Skills[0].AutoDelete = 1;
        
        BombAdd();
    }

    public static void BombAdd()
    {
        // BombAdd is static so bomb skills can call it. It finds the boss by this passive among
        // living enemies and does nothing if that boss is gone.
        BattleChar A = BattleSystem.instance.EnemyTeam.AliveChars.Find(f => f.BuffFind(GameDataEditor.GDEItemKeys.Buff_P_BombClown_0, false));
        if (A != null)
        {
            Buff B = A.BuffReturn(GameDataEditor.GDEItemKeys.Buff_P_BombClown_0, false);
            if (B != null)
            {
                int BombNum = 0;
                for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
                {
                    if (BattleSystem.instance.AllyTeam.Skills[i].MySkill.KeyID == GameDataEditor.GDEItemKeys.Skill_S_BombClown_B_0)
                    {
                        BombNum++;
                    }
                }
                // Shortfall example: with BombNum 3 and one bomb in hand, RemainBomb is 2 and two
                // bombs are added. Extra bombs are never removed, which is why the value is
                // clamped at 0.
                int RemainBomb = (B as P_BombClown_0).BombNum - BombNum;
                if (RemainBomb <= 0)
                {
                    RemainBomb = 0;
                }
                for (int i = 0; i < RemainBomb; i ++)
                {
                    s_BombAdd();
                }
            }
        }
    }

    public static void s_BombAdd()
    {
        // BombCharNum is a round-robin index into the living allies. It is wrapped before use, in
        // case allies died since the last add, and again after the increment. With 3 living
        // allies, bombs go to indices 0, 1, 2, 0 and so on.
        if (BattleSystem.instance.AllyTeam.AliveChars.Count <= BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum)
            BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum = 0;

        // Each bomb is a temporary skill owned by the chosen ally and added to the team hand.
        BattleSystem.instance.AllyTeam.Add(Skill.TempSkill(GameDataEditor.GDEItemKeys.Skill_S_BombClown_B_0,
            BattleSystem.instance.AllyTeam.AliveChars[BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum],
            BattleSystem.instance.AllyTeam), true);
        BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum++;
        if (BattleSystem.instance.AllyTeam.AliveChars.Count <= BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum)
            BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().BombCharNum = 0;
    }

    public override void FixedUpdate()
    {
        if (Phase == false)
        {
            // With maxhp 1000, phase one starts at HP 700 or less and phase two at 400 or less. A
            // single big hit can pass both in one frame and queue both coroutines.
            if (this.BChar.HP <= this.BChar.GetStat.maxhp * 0.7)
            {
                Phase = true;
                BattleSystem.DelayInputAfter(this.PhaseBombAdd());
            }
        }
        if (Phase2 == false)
        {
            if (this.BChar.HP <= this.BChar.GetStat.maxhp * 0.4)
            {
                Phase2 = true;
                BattleSystem.DelayInputAfter(this.PhaseBombAdd2());
            }
        }
        // While On is false the object is hidden. Otherwise its TextMeshPro child shows AP1, or
        // "AP1,AP2" when Ap2On is set, for example "2,0".
        if (On == false)
        {
            if(this.BE != null)
            {
                this.BE.gameObject.SetActive(false);
            }
        }
        else
        {
            if (this.BE != null)
            {
                if (Ap2On == true)
                {
                    this.BE.GetComponentInChildren<TextMeshPro>().text = (AP1.ToString() + "," + AP2.ToString()).ToString();
                }
                else
                {
                    this.BE.GetComponentInChildren<TextMeshPro>().text = AP1.ToString();
                }
                this.BE.gameObject.SetActive(true);
            }
        }
        base.FixedUpdate();
    }

    public IEnumerator PhaseBombAdd()
    {
        // BombNum is raised before the line plays, and BombAdd then adds the extra bomb right
        // away.
        this.BombNum++;
        yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_BombClown.Bomb2, false, 0, 0.0f);
        BombAdd();
    }

    public IEnumerator BombStart()
    {
        MasterAudio.PlaySound("BombClown_Start", 1, null, 0, null, null, false, false);
        yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_BombClown.Start, false, 0, 0.0f);
    }

    public IEnumerator PhaseBombAdd2()
    {
        this.BombNum++;
        yield return BattleText.InstBattleText_Co(BChar, ScriptLocalization.CharText_BombClown.Bomb3, false, 0, 0.0f);
        BombAdd();
    }

    public void AttackEffect(BattleChar hit, SkillParticle SP, int DMG, bool Cri)
    {
        // The kill cheer plays at most once per turn across this passive and the bomb skills,
        // through the shared CrowdSound flag.
        if (hit.HP <= 0 && BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound == false)
        {
            MasterAudio.PlaySound("BombClown_1", 1, null, 0, null, null, false, false);
            BattleSystem.instance.GetBattleValue<BV_S2_BombClownBombNum>().CrowdSound = true;
        }
    }

    public void BossLose()
    {
        MasterAudio.PlaySound("BombClown_Allkill", 1, null, 0, null, null, false, false);
    }
}
