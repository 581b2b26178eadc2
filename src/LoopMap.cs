/*
 * Builds a corridor of 30 TimeObject copies, then waits 6.3 real seconds. The skip video plays at
 * most once per save, guarded by ViewLoop, and only after two tries with the tutorial finished.
 * The loop UI is then told to end and the whole parent object is destroyed.
 */
using DarkTonic.MasterAudio;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class LoopMap : MonoBehaviour
{
    public GameObject TimeObject;
    public VideoPlayer SkipScene;
    public RawImage SkipRender;
    public Animator LoopUI;
    public Transform Objects;
    #region Methods
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < 30; i++)
        {
            // Each copy sits 30 units further back: i 0 is at z -20 and i 29 is at z -890.
            GameObject Objects = Instantiate(TimeObject, new Vector3(0, 0, -20 + -30 * i), Quaternion.identity, this.Objects);
            // The animator speed comes from Misc.NumToPer(30, i) divided by 100, so it differs by
            // depth.
            Objects.transform.GetChild(0).GetComponent<Animator>().speed = Misc.NumToPer(30, i) / 100;
            SpriteRenderer[] bgss = Objects.GetComponentsInChildren<SpriteRenderer>();
            foreach (var item in bgss)
            {
                item.sortingOrder = i;
            }
        }

        StartCoroutine(EndDelete());
    }
    IEnumerator EndDelete()
    {
        yield return new WaitForSecondsRealtime(6.3f);
        // ViewLoop is set before the video plays, so this branch never repeats for the same save
        // data.
        if (SaveManager.NowData.TryNum >= 2 && SaveManager.NowData.TutorialEnd && !SaveManager.NowData.ViewLoop)
        {
            SaveManager.NowData.ViewLoop = true;
            Objects.gameObject.SetActive(false);
            SkipScene.Play();
            MasterAudio.PlaySound("Ambi_LabAmbi");
            SkipRender.color = Color.white;
            yield return new WaitForSecondsRealtime(22.6f);
            MasterAudio.StopAllOfSound("Ambi_LabAmbi");
        }
        LoopUI.SetBool("End", true);
        Destroy(transform.parent.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
