/*
 * Tutorial event handlers heal the whole party, add the Trisha character and remove this trigger,
 * or run the end warp. EndWarp hands _EndWarp to FieldSystem.DelayInput. That coroutine plays a
 * teleport light, fades to black, empties the party, marks the tutorial finished, saves and then
 * activates this object's Dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Video;

public class TutorialEvents : MonoBehaviour
{
    public EventObject MyEventObj;

    //파티 치유
    public void Camp_Heal()
    {
        for( int i=0; i<PlayData.TSavedata.Party.Count; ++i){
            PlayData.TSavedata.Party[i].HealHP();;
        }
    }

    //파티 합류
    public void PartyAdd(){
        FieldSystem.PartyAdd(GameDataEditor.GDEItemKeys.Character_Trisha);
        Destroy(this.gameObject);
    }

	
	public void EndWarp()
	{
        FieldSystem.DelayInput(_EndWarp());
    }
	
	public IEnumerator _EndWarp()
	{
        Dialogue TempDial = this.GetComponent<Dialogue>();
        FieldSystem.instance.MiniMap.MapMode = false;
        FieldSystem.instance.TopWindow.SetActive(false);
        GameObject Temp = Instantiate(StageSystem.instance.TeleportEffect);
        Temp.transform.position = FieldSystem.instance.Player.transform.position;
        Temp.GetComponentInChildren<DLight>().Radius = 9;
        yield return new WaitForSeconds(0.1f);
        // The light is first set to radius 9, then told to switch off over 0.8 seconds before the
        // fade starts.
        Temp.GetComponentInChildren<DLight>().smoothtime = 0.8f;
        Temp.GetComponentInChildren<DLight>().LightOn = false;
        yield return new WaitForSeconds(0.4f);
		yield return StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
		yield return new WaitForSeconds(1f);
		
		FieldSystem.instance.Playercontrol.StopRun = false;
		// The party is cleared before saving, so the save records it as empty along with the
		// tutorial flags.
		PlayData.TSavedata.Party.Clear();
		SaveManager.NowData.TutorialEnd = true;
		SaveManager.NowData.Try1Ark = true;
		SaveManager.savemanager.Save();
		yield return new WaitForSeconds(1.5f);
        TempDial.Activate();
        PlayData.StoryPart = false;
	}
	
	
}
