/*
 * Small stage-one handlers: boss entry, an ancient chest reward that marks the event used,
 * switching the TimeShade animator off, and boss-clear and tutorial flags.
 */
using UnityEngine;


using GameDataEditor;

public class Stage1Events : MonoBehaviour {
    public Animator TimeShadeAni;
    public EventObject MyEventObj;

    public void Boss() {
        StageSystem.instance.BossEnterFunc();
    }

    public void Reward() {
        InventoryManager.Reward(GDEItemKeys.Reward_Ancient_Chest0);
        MyEventObj.Useless();
    }

    public void GetTimeShade() {
        TimeShadeAni.SetBool("Off", true);
    }
    public void Clearboss() {
        StageSystem.instance.ClearBoss = true;
    }
    public void BossTutorial() {
        TutorialSystem.TutorialFlag(20);
    }
}
