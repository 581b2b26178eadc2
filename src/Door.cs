/*
 * Stage entry trigger. StageEnter fades out every playing variation in the Ambi and BGM buses,
 * then waits for the square fade and one more second before starting the stage. In casual mode,
 * with a temp save whose party is not empty, OneSaveLoad runs before StageStart. Both paths wait 3
 * seconds after StageStart.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    IEnumerator StageEnter()
    {
        foreach (var item in MasterAudio.GetAllPlayingVariationsInBus("Ambi"))
        {
            item.FadeOutNow();
            
        }

        foreach (var item in MasterAudio.GetAllPlayingVariationsInBus("BGM"))
        {
            item.FadeOutNow();
            
        }
        yield return StartCoroutine(UIManager.inst.FadeSquare_Out());
        yield return new WaitForSeconds(1f);

        if (SaveManager.NowData.GameOptions.CasualMode && 
            SaveManager.savemanager.TempSave != null && 
            SaveManager.savemanager.TempSave.Party.Count != 0)
        {
            SaveManager.savemanager.OneSaveLoad();
            FieldSystem.instance.StageStart(string.Empty);
            yield return new WaitForSeconds(3);
        }
        else
        {
            FieldSystem.instance.StageStart(string.Empty);
            yield return new WaitForSeconds(3);
        }
    }
    public void Trigger()
    {
        StartCoroutine(StageEnter());
    }
}
