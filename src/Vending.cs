/*
 * Vending machine dialogue hooks. They cover a 200 TimeMoney purchase of skin_3, opening the code
 * UI through ArkCode, and leaving hope mode by deleting the DataPath2_Steam save and resetting
 * temp data.
 */
using UnityEngine;
using UnityEngine.UI;

using Rewired;

using System.IO;

public class Vending : MonoBehaviour
{
    public ArkCode arkcode;

    public bool HopeModeExit;
    public Dialogue HopemodeExitDial;
    public Dialogue HopemodeExitDial_End;


    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void NeedTimeMoney()
    {
        // Gate for BuyCatCustome: disables the option when TimeMoney is below 200 or skin_3 is
        // already owned.
        if (SaveManager.NowData.TimeMoney < 200 || SaveManager.IsUnlock("skin_3"))
        {
            Dialogue.conversationOptionIsDisabled = true;
        }
    }
    public void BuyCatCustome()
    {
        SaveManager.NowData.TimeMoney -= 200;
        SaveManager.NowData.unlockList.UnlockItems.Add("skin_3");
    }
    public void arkcodeinput()
    {
        arkcode.VendingUse();
    }
    public void HopemodeExit()
    {
        if (File.Exists(SaveManager.savemanager.DataPath2_Steam))
        {
            File.Delete(SaveManager.savemanager.DataPath2_Steam);
            PlayData.TSavedata = new TempSaveData();
            SaveManager.savemanager.TempSave = new TempSaveData();
        }
        // Set even when no file existed, so HopeModeObject then plays the end dialogue.
        HopeModeExit = true;
    }
    public void HopeModeObject()
    {
        if (!HopeModeExit)
            HopemodeExitDial.Activate();
        else
            HopemodeExitDial_End.Activate();
    }
}
