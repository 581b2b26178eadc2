/*
 * SaveAndQuit locks the player, fades to black, destroys the UI and stops all audio. It then saves
 * progress, loads the "Main" scene and replaces PlayData.TSavedata with a fresh TempSaveData.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.SceneManagement;

public class SaveObject : MonoBehaviour {
    public EventObject MyEventObj;
    public PlayerStop Stop;

    public Dialogue Stage1;
    public Dialogue Save;

    public void SaveAndQuit() {
        StartCoroutine(Saveandquit());
    }

    public IEnumerator Saveandquit() {
        Stop.enabled = true;
        yield return StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
        UIManager.DestroyAllUI();
        Destroy(UIManager.inst.gameObject);
        MasterAudio.StopEverything();
        // Runs before TSavedata is replaced on the last line.
        SaveManager.savemanager.ProgressOneSave();
        SceneManager.LoadScene("Main");
        PlayData.TSavedata = new TempSaveData();
    }
    public void Savedial() {
        Save.Activate();
    }
}
