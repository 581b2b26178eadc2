/*
 * Sound options page: Open loads the three saved volumes into selectors offering 0 to 100 in steps
 * of 10, and Apply writes the chosen steps back and saves before the base class commits the
 * states.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;
using DG.Tweening;
using I2.Loc;

public class SoundOption : OptionGen
{
    public override void Apply()
    {
        // A selector index becomes a volume by multiplying by 10, so index 7 is stored as 70.
        SaveManager.NowData.GameOptions.SoundMainVolume = Options[0].NowState*10;
        SaveManager.NowData.GameOptions.SoundBGMVolume = Options[1].NowState*10;
        SaveManager.NowData.GameOptions.SoundEffectVolume = Options[2].NowState*10;
        SaveManager.savemanager.Save();
        base.Apply();
    }

    public override void Open()
    {
        base.Open();
        List<string> temp = new List<string>();
        temp.Add(ScriptLocalization.UI_Option.Bool_Off);
        temp.Add(ScriptLocalization.UI_Option.Bool_On);

        List<string> temp2 = new List<string>();
        // Eleven labels, "0" through "100"; a saved volume maps to its index by integer division,
        // so 70 gives index 7 and 75 also gives 7.
        for (int i = 0; i < 11; i++)
            temp2.Add((i*10).ToString());

        Options[0].Init(ScriptLocalization.UI_Option_Sound.Volume, ScriptLocalization.UI_Option_Sound.VolumeDesc, temp2, SaveManager.NowData.GameOptions.SoundMainVolume/10 , this);
        Options[1].Init(ScriptLocalization.UI_Option_Sound.Music, ScriptLocalization.UI_Option_Sound.MusicDesc, temp2, SaveManager.NowData.GameOptions.SoundBGMVolume /10, this);
        Options[2].Init(ScriptLocalization.UI_Option_Sound.SoundEffect, ScriptLocalization.UI_Option_Sound.SoundEffectDesc, temp2, SaveManager.NowData.GameOptions.SoundEffectVolume/10, this);
    }
}
