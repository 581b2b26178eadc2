/*
 * Dialogue test scene controller. It publishes itself through the static Inst so that dialogue
 * events can reach its positions, camera and mover, and it starts TempDIalogue shortly after load.
 */
using DialogueParser;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DialogueSceneMain : MonoBehaviour
{
    public Transform Trans_Map;
    public List<Transform> Positions;
    public GameObject MainCamera;
    public SmoothMove SMove;
    public Dialogue TempDIalogue;
    public static DialogueSceneMain Inst;
    private void Awake()
    {
        Inst = this;
    }
    IEnumerator Start()
    {
        // Realtime wait, so a time scale of zero does not hold back the first activation.
        yield return new WaitForSecondsRealtime(0.1f);
        TempDIalogue.Activate();
    }
	void Update()
	{
        // GetKey fires on every frame the key is held, so holding 1 calls Activate each frame.
        if (Input.GetKey(KeyCode.Alpha1))
        {
            TempDIalogue.Activate();
        }
	}
}
