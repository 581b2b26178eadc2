using DarkTonic.MasterAudio;
using UnityEngine;

public class TutorialSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// These play named Master Audio sounds, and each name must exist in the Master Audio setup.
    /// </summary>
    public void GrassDochiSound()
    {
        MasterAudio.PlaySound("GrassDochi_0");
    }
    public void Dochi3Sound()
    {
        MasterAudio.PlaySound("Dochi3");
    }
    public void Lian()
    {
        MasterAudio.PlaySound("LianPassive");
    }
}
