/*
 * Shows short speech lines from ally characters as battle text above their heads, both while
 * idling and in response to battle events. Start launches a looping coroutine that runs a
 * resettable 15-second countdown and then may show one idle line. Other battle code calls the
 * event methods for low HP, kills, criticals, battle start and healing. Each event method checks
 * the character's text list and sometimes a random roll before starting the text coroutine on this
 * component. Kill and critical lines share the KillCriOne flag, so once either has played, neither
 * plays again until the flag is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;

public class BattleCharScriptOut : MonoBehaviour
{
    /// <summary>
    /// Seconds left in the current countdown. WaitForSecondSkip lowers it each frame, and
    /// WaitTimeInit raises it back to 15, which lengthens the running wait without restarting the
    /// coroutine.
    /// </summary>
    private float _WaitSec;
    /// <summary>
    /// Once true, the loop in WaitTime keeps waiting but never tries another idle line.
    /// </summary>
    public bool _OneWaitOut;
    /// <summary>
    /// Shared gate for Text_Kill and Text_Cri: set by whichever of them shows a line first.
    /// </summary>
    public bool KillCriOne;

    private void Start()
    {
        StartCoroutine(WaitTime());
    }

    private void Update()
    {
        // With no battle system left, the coroutines are stopped so WaitTime does not read
        // BattleSystem.instance after the battle ends.
        if (BattleSystem.instance == null)
        {
            StopAllCoroutines();
        }
    }

    public void WaitTimeInit()
    {
        _WaitSec = 15f;
    }

    public IEnumerator WaitTime()
    {
        while (true)
        {
            yield return StartCoroutine(WaitForSecondSkip(15f));
            if (!_OneWaitOut)
            {
                // The flag is set before the ally check, so an attempt skipped because an ally is
                // down still uses up the single idle line.
                _OneWaitOut = true;
                bool TargetCheck = false;
                // Any dead or zero-HP ally suppresses idle chatter.
                foreach (BattleChar Char in BattleSystem.instance.AllyTeam.Chars)
                {
                    if (Char.IsDead || Char.HP <= 0)
                    {
                        TargetCheck = true;
                        break;
                    }
                }
                if (!TargetCheck)
                {
                    BattleChar Temp = BattleSystem.instance.AllyTeam.AliveChars.Random();
                    if (Temp.Info.GetData.Text_Battle_Idle != null && Temp.Info.GetData.Text_Battle_Idle.Count > 0)
                    {
                        // Yielding the text coroutine makes the loop wait until the line has
                        // finished before the next countdown starts.
                        yield return BattleText.InstBattleTextAlly_Co(Temp.GetTopPos(), Temp.Info.GetData.Text_Battle_Idle.Random(), false);
                    }
                }
            }
        }
    }

    public IEnumerator WaitForSecondSkip(float Second)
    {
        _WaitSec = Second;
        // The field is re-read every frame, so a reset takes effect mid-wait. For example, if
        // WaitTimeInit runs with 3 seconds left, about 15 more seconds pass before this loop ends.
        while (_WaitSec > 0)
        {
            _WaitSec -= Time.deltaTime;
            yield return null;
        }
        // One more frame passes after the countdown reaches zero.
        yield return null;
    }

    public void LowHP(BattleChar Char)
    {
        // The empty catch swallows any exception, so a failed line never reaches the caller.
        try
        {
            if (Char.Info.GetData.Text_Battle_ND != null && Char.Info.GetData.Text_Battle_ND.Count > 0)
            {
                StartCoroutine(BattleText.InstBattleTextAlly_Co(Char.GetTopPos(), Char.Info.GetData.Text_Battle_ND.Random(), false));
            }
        }
        catch { }
    }

    public void LowHPAlly()
    {
        try
        {
            // Only living allies with more than 1 HP can speak. If there are none, nothing is
            // shown.
            List<BattleChar> StempChar = new List<BattleChar>();
            foreach (BattleChar Char in BattleSystem.instance.AllyTeam.AliveChars)
            {
                if (Char.HP > 1)
                {
                    StempChar.Add(Char);
                }
            }
            if (StempChar.Count > 0)
            {
                BattleChar Temp = StempChar.Random();
                if (Temp.Info.GetData.Text_Battle_AllyND != null && Temp.Info.GetData.Text_Battle_AllyND.Count > 0 && Temp.HP > 1)
                {
                    StartCoroutine(BattleText.InstBattleTextAlly_Co(Temp.GetTopPos(), Temp.Info.GetData.Text_Battle_AllyND.Random(), false));
                }
            }
        }
        catch { }
    }

    public void Text_Kill(BattleChar ally)
    {
        // A dead speaker or an already-used kill/critical line skips everything.
        if (!ally.IsDead && !KillCriOne)
        {
            try
            {
                bool TargetCheck = false;
                // Unlike the idle check, this loop does not break early. Any downed teammate still
                // blocks the line.
                foreach (BattleChar Char in ally.MyTeam.Chars)
                {
                    if (Char.IsDead || Char.HP <= 0)
                    {
                        TargetCheck = true;
                    }
                }
                // The line plays only if the random roll Misc.RandomPer(100, 66) passes as well.
                if (!TargetCheck && ally.Info.GetData.Text_Battle_Kill != null && ally.Info.GetData.Text_Battle_Kill.Count > 0 && Misc.RandomPer(100, 66))
                {
                    KillCriOne = true;
                    StartCoroutine(BattleText.InstBattleTextAlly_Co(ally.GetTopPos(), ally.Info.GetData.Text_Battle_Kill.Random(), false));
                }
            }
            catch { }
        }
    }

    public void Text_Cri(BattleChar ally)
    {
        if (!ally.IsDead && !KillCriOne)
        {
            try
            {
                bool TargetCheck = false;
                foreach (BattleChar Char in ally.MyTeam.Chars)
                {
                    if (Char.IsDead || Char.HP <= 0)
                    {
                        TargetCheck = true;
                    }
                }
                if (!TargetCheck && ally.Info.GetData.Text_Battle_Cri != null && ally.Info.GetData.Text_Battle_Cri.Count > 0 && Misc.RandomPer(100, 66))
                {
                    KillCriOne = true;
                    StartCoroutine(BattleText.InstBattleTextAlly_Co(ally.GetTopPos(), ally.Info.GetData.Text_Battle_Cri.Random(), false));
                }
            }
            catch { }
        }
    }

    public void Text_BattleStart()
    {
        // Boss battles get no opening line, and the loop below cancels it if any ally is dead or
        // at zero HP.
        if (BattleSystem.instance.BossBattle) return;
        foreach(BattleAlly ally in BattleSystem.instance.AllyList)
        {
            if (ally.IsDead || ally.HP <= 0)
            {
                return;
            }
        }
        try
        {
            BattleAlly TargetChar = BattleSystem.instance.AllyList.Random();
            if (TargetChar.Info.GetData.Text_Battle_Start != null && TargetChar.Info.GetData.Text_Battle_Start.Count > 0 && Misc.RandomPer(100, 66))
            {
                StartCoroutine(BattleText.InstBattleTextAlly_Co(TargetChar.GetTopPos(), TargetChar.Info.GetData.Text_Battle_Start.Random(), false));
            }
        }
        catch
        {

        }
    }
    public void Text_Healed(BattleChar ally)
    {
        try
        {
            // A target carrying Buff_B_S3_Pope_P_2 never speaks a healed line. Otherwise a random
            // roll decides.
            if (!ally.BuffFind(GameDataEditor.GDEItemKeys.Buff_B_S3_Pope_P_2) &&ally.Info.GetData.Text_Battle_Healed != null && ally.Info.GetData.Text_Battle_Healed.Count > 0 && Misc.RandomPer(100, 75))
            {
                StartCoroutine(BattleText.InstBattleTextAlly_Co(ally.GetTopPos(), ally.Info.GetData.Text_Battle_Healed.Random(), false));
            }
        }
        catch
        {

        }
    }
}
