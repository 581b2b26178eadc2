/*
 * Waits a second, loads the "Particle" resource asynchronously, logs completion, waits another
 * second, then hands off to the load manager's fading load of the "Field" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadScript : MonoBehaviour
{
    public Text LoadText;
    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);

        ResourceRequest request = Resources.LoadAsync("Particle");
        yield return request;

        Debug.Log("리소스 로드 완료");

        yield return new WaitForSeconds(1f);

        yield return StartCoroutine(LoadManager.Ins.LoadFade("Field"));
    }

    void fixedUpdate()
    {
        
    }
}
