/*
 * EventOn starts NecklessGet, which only waits about 1.2 seconds in total. Touch sets tutorial
 * flag 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class necklessevent : MonoBehaviour
{
    public GameObject[] OffObjects;

    public void Update()
    {
    }

    public void EventOn()
    {
        // Because the coroutine runs on StageSystem's instance, it keeps going even if this object
        // is disabled.
        StageSystem.instance.StartCoroutine(NecklessGet());
    }
    public void Touch()
    {
		TutorialSystem.TutorialFlag(1);
    }
	
    public IEnumerator NecklessGet()
    {
		yield return new WaitForSeconds(0.7f);
			
		yield return new WaitForSeconds(0.5f);
		yield return null;
    }

}
