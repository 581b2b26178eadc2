/*
 * Spawns the dream particle effect as a child of the main camera on start. It also exposes public
 * methods that shake the camera, play named MasterAudio sounds and end the scene.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dream1Triggers : MonoBehaviour
{
    public GameObject DreamParticle;
    // Start is called before the first frame update
    void Start()
    {
        Instantiate(DreamParticle, FieldSystem.instance.MainCamera.transform);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ShakeCam()
    {
        FieldSystem.instance.MainCamera.GetComponent<Shake>().ShakeEndbled(3, 3, 35);
    }
    public void HaningSound()=>MasterAudio.PlaySound("Hanging");
    public void BodyFallSound()
    {
        MasterAudio.PlaySound("Body Fall");
        MasterAudio.PlaySound("DreamAmbi2");
        // Heart Beat plays at full volume after a 0.5-second delay.
        MasterAudio.PlaySound("Heart Beat", 1, null, 0.5f);
    }
    public void BodyViewSound() => MasterAudio.PlaySound("BodyView");
    public void CreppySound() => MasterAudio.PlaySound("CreppySound");
    public void Hanging() {
        MasterAudio.PlaySound("Hanging");
        MasterAudio.PlaySound("Insidious Reverse");
    }
    public void EndScene(){
        // The coroutine runs on UIManager rather than this object, so it does not depend on this
        // object surviving the Field unload.
        UIManager.inst.StartCoroutine(_EndScene());
    }
    public IEnumerator _EndScene() {
        PlayData.DreamWakeScene = true;
        MasterAudio.StopEverything();
        // Field is unloaded and then loaded again, and the fade-in starts only after loading
        // finishes.
        SceneManager.UnloadSceneAsync("Field");
        yield return SceneManager.LoadSceneAsync("Field");
        UIManager.inst.ForceFadeIn();
        yield return null;
    }
}
