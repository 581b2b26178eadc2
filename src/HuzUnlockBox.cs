/*
 * Runs a gold-donation box toward unlocking Character_Queen. Each Gold call moves 500 from the
 * run's gold into a saved total, and the unlock window is shown once that total reaches 7000.
 * After the unlock, Update turns off the collider. NeedGold disables the option when less than 500
 * gold is held.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class HuzUnlockBox : MonoBehaviour
{
    public Dialogue HuzUnlockDial;
    public BoxCollider2D Box;
    private bool Unlocked;
    void Start()
    {
        if(SaveManager.NowData.unlockList.UnlockCharacter.Find(a=>a==GDEItemKeys.Character_Queen)!=null)
        {
            Unlocked = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Unlocked)
        {
            if (Box.enabled)
            {
                Box.enabled = false;
            }
        }
    }
    public void NeedGold()
    {
        if(PlayData.TSavedata._Gold < 500)
        {
            Dialogue.conversationOptionIsDisabled = true;
        }
    }
    public void Active()
    {
        if (SaveManager.NowData.unlockList.UnlockCharacter.Find(a => a == GDEItemKeys.Character_Queen) == null)
        {
            HuzUnlockDial.Activate();
        }
        else
        {
            Unlocked = true;
        }
    }
    public void Gold()
    {
        MasterAudio.PlaySound("Coins");
        PlayData.TSavedata._Gold -= 500;
        SaveManager.NowData.HuzUnlockGold += 500;
        // The total lives in SaveManager.NowData, separate from the run's gold, so it takes 14
        // payments of 500 to reach 7000.
        if (SaveManager.NowData.HuzUnlockGold >= 7000)
        {

            UnlockWindow.Unlock(GDEItemKeys.UnlockWindow_Unlock_Huz, SaveManager.NowData.unlockList.UnlockCharacter, GDEItemKeys.Character_Queen, true, true);
            Unlocked = true;
        }
    }
}
