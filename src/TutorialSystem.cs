/*
 * Shows each tutorial once per save. TutorialFlag sets the numbered flag in the current save data
 * and opens the matching Tutorials entry: at once during a battle, otherwise through
 * FieldSystem.DelayInput.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class TutorialSystem : MonoBehaviour
{
    public static TutorialSystem inst;

    public List<Tutorial> Tutorials;

    void Start()
    {

        // Keeps the first instance across scene loads and destroys later duplicates; the static
        // methods rely on inst.
        if (inst == null)
        {
            inst = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }

    }

    public static void TutorialFlag(int TutorialNum)
    {

        // TutorialNum indexes both the save flags and Tutorials, so it must be within range of
        // both. Debug mode suppresses tutorials without setting their flags.
        if (!SaveManager.NowData.TutorialFlags[TutorialNum] && !SaveManager.savemanager.DebugMode)
        {
            SaveManager.NowData.TutorialFlags[TutorialNum] = true;
            if (BattleSystem.instance != null)
            {
                TutorialObject Temp = UIManager.InstantiateActive(UIManager.inst.TutorialUI).GetComponent<TutorialObject>();
                Temp.Init(inst.Tutorials[TutorialNum]);
            }
            else
            {
                FieldSystem.DelayInput(inst.DelayOut(TutorialNum));
            }
        }


    }
    /// <summary>
    /// Opens the tutorial on the coroutine's first step, then yields once and ends.
    /// </summary>
    public IEnumerator DelayOut(int TutorialNum)
    {
        TutorialObject Temp = UIManager.InstantiateActive(UIManager.inst.TutorialUI).GetComponent<TutorialObject>();
        Temp.Init(inst.Tutorials[TutorialNum]);


        yield return null;
    }
    void Update()
    {

    }
}
