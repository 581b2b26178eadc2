/*
 * Drives party chatter in the field. Outside story parts, once the game has started, OnEnable
 * starts WaitTime, which loops: count down 40 seconds, wait until the player moves, then show an
 * idle line above a random party member. WaitTimeInit overwrites the running countdown. The Text_
 * methods show potion or item lines and ignore any exception.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class FieldScriptOut : MonoBehaviour
{
    public bool _OneWaitOut;
    float _WaitSec;

    private void OnEnable()
    {
        if(!PlayData.StoryPart && PlayData.GameStarted)
            StartCoroutine(WaitTime());
    }

    void OnDisable()
    {
        // Stops the idle loop so that re-enabling starts a single fresh one.
        this.StopAllCoroutines();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void WaitTimeInit()
    {
        // Writes the shared countdown directly, so while WaitForSecondSkip runs, the remaining
        // wait becomes 25 seconds.
        _WaitSec = 25;
    }

    public IEnumerator WaitTime()
    {
        while(true)
        {
            yield return StartCoroutine(WaitForSecondSkip(40));
            while (true)
            {
                // Idle text appears only once the player has a nonzero move vector, checked every
                // physics step.
                if(FieldSystem.instance.Playercontrol.Movevec != Vector2.zero)
                {
                    break;
                }
                yield return new WaitForFixedUpdate();
            }
            Character Temp = PlayData.TSavedata.Party.Random();
            // Incapacitated members and those without idle lines are skipped for this round, and
            // the loop restarts the 40 second wait.
            if(Temp != null && Temp.Incapacitated == false && Temp.GetData.Text_Field_Idle != null && Temp.GetData.Text_Field_Idle.Count != 0)
            {
                BattleText.InstFieldText(Temp.GetAllyWindow.TextPos, Temp.GetData.Text_Field_Idle.Random());
            }

        }
        
    }

    public IEnumerator WaitForSecondSkip(float Second)
    {
        _WaitSec = Second;
        // Counts down by scaled frame time, so a zero timeScale halts it.
        while (_WaitSec > 0)
        {
            _WaitSec -= Time.deltaTime;
            yield return null;
        }
        yield return null;
    }

    public void Text_Potion_N(Character Char)
    {
        try
        {
            // Exceptions from the lookup or the text display are caught and ignored, so the caller
            // is never interrupted.
            if (Misc.RandomPer(100, 66))
            {
                BattleText.InstFieldText(Char.GetAllyWindow.TextPos, Char.GetData.Text_Field_Potion_N.Random());
            }
        }
        catch { }
    }
    public void Text_Potion_P(Character Char)
    {
        try
        {
            if (Misc.RandomPer(100, 66))
            {
                BattleText.InstFieldText(Char.GetAllyWindow.TextPos, Char.GetData.Text_Field_Potion_P.Random());
            }
        }
        catch { }
    }
    public void Text_GetItem()
    {
        try
        {
            Character Char = PlayData.TSavedata.Party.Random();
            if (Char.GetData.Text_Field_GetItem != null && Char.GetData.Text_Field_GetItem.Count != 0)
            {
                BattleText.InstFieldText(Char.GetAllyWindow.TextPos, Char.GetData.Text_Field_GetItem.Random());
            }
        }
        catch { }
    }
    
}
