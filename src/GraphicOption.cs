/*
 * Builds and saves the graphics options page the same way as the gameplay page. Open fills eight
 * rows from the saved GameOptions, using localized choices and the monitor's resolution list.
 * Apply writes each row's chosen index back and saves. Apply only records values; this class does
 * not change the screen itself.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GraphicOption : OptionGen
{
    public GraphicOption()
    {
    }

    public override void Apply()
    {
        SaveManager.NowData.GameOptions.ScreenMode = Options[0].NowState;
        // Stored as an index into Screen.resolutions, so it means whatever entry sits at that
        // position; a different resolution list can map the same index to another mode.
        SaveManager.NowData.GameOptions.resolution = Options[1].NowState;
        SaveManager.NowData.GameOptions.VSync = Convert.ToBoolean(Options[2].NowState);
        SaveManager.NowData.GameOptions.DepthofField = Convert.ToBoolean(Options[3].NowState);
        SaveManager.NowData.GameOptions.Antialiasing = Convert.ToBoolean(Options[4].NowState);
        // Texture quality keeps the raw index: 0 is High and 1 is Medium, as list4 in Open shows.
        SaveManager.NowData.GameOptions.TextureQuality = Options[5].NowState;
        SaveManager.NowData.GameOptions.Shadow = Convert.ToBoolean(Options[6].NowState);
        SaveManager.NowData.GameOptions.LowSpecMode = Convert.ToBoolean(Options[7].NowState);
        SaveManager.savemanager.Save();
        base.Apply();
    }

    public override void Open()
    {
        base.Open();
        List<string> list = new List<string>();
        list.Add(ScriptLocalization.UI_Option.Bool_Off);
        list.Add(ScriptLocalization.UI_Option.Bool_On);

        List<string> list2 = new List<string>();
        list2.Add(ScriptLocalization.UI_Option_Graphic.ScreenMode_0);
        list2.Add(ScriptLocalization.UI_Option_Graphic.ScreenMode_1);
        list2.Add(ScriptLocalization.UI_Option_Graphic.ScreenMode_2);

        List<string> list3 = new List<string>();
        // Labels follow the order Unity reports the resolutions in, which matches the index that
        // Apply stores.
        foreach (var item in Screen.resolutions)
        {
            list3.Add(item.ToString());
        }

        List<string> list4 = new List<string>();
        list4.Add(ScriptLocalization.UI_Option_Graphic.High);
        list4.Add(ScriptLocalization.UI_Option_Graphic.Medium);

        // On comes before Off here. For depth of field, antialiasing and shadows, a stored true
        // selects index 1 and shows the Off label, while VSync and low spec mode use list, where a
        // stored true shows On.
        List<string> list5 = new List<string>();
        list5.Add(ScriptLocalization.UI_Option.Bool_On);
        list5.Add(ScriptLocalization.UI_Option.Bool_Off);
        // Row order must match Apply, which reads the same indices back.
        Options[0].Init(ScriptLocalization.UI_Option_Graphic.Screen, ScriptLocalization.UI_Option_Graphic.ScreenDesc, list2, SaveManager.NowData.GameOptions.ScreenMode, this);
        Options[1].Init(ScriptLocalization.UI_Option_Graphic.Resoultion, ScriptLocalization.UI_Option_Graphic.ResoultionDesc, list3, SaveManager.NowData.GameOptions.resolution, this);
        Options[2].Init(ScriptLocalization.UI_Option_Graphic.Vsync, ScriptLocalization.UI_Option_Graphic.VsyncDesc, list, SaveManager.NowData.GameOptions.VSync ? 1 : 0, this);
        Options[3].Init(ScriptLocalization.UI_Option_Graphic.DepthofField, ScriptLocalization.UI_Option_Graphic.DepthofFieldDesc, list5, SaveManager.NowData.GameOptions.DepthofField ? 1 : 0, this);
        Options[4].Init(ScriptLocalization.UI_Option_Graphic.Antialiasing, ScriptLocalization.UI_Option_Graphic.AntialiasingDesc, list5, SaveManager.NowData.GameOptions.Antialiasing ? 1 : 0, this);
        Options[5].Init(ScriptLocalization.UI_Option_Graphic.TextureQuality, ScriptLocalization.UI_Option_Graphic.TextureQualityDesc, list4, SaveManager.NowData.GameOptions.TextureQuality, this);
        Options[6].Init(ScriptLocalization.UI_Option_Graphic.Shadow, ScriptLocalization.UI_Option_Graphic.ShadowDesc, list5, SaveManager.NowData.GameOptions.Shadow ? 1 : 0, this);
        Options[7].Init(ScriptLocalization.UI_Option_Graphic.LowSpecMode, ScriptLocalization.UI_Option_Graphic.LowSpecModeDesc, list, SaveManager.NowData.GameOptions.LowSpecMode ? 1 : 0, this);
    }
}
