/*
 * Buff that counts player turns from Init and, on the third, unlocks the Phoenix character through
 * the unlock window.
 */
using UnityEngine;

public class B_NearDeath : Buff, IP_PlayerTurn
{
    private int PhoenixUnlock;

    public B_NearDeath() { }

    public override void Init()
    {
        base.Init();
        this.PhoenixUnlock = 0;
    }


    public void Turn()
    {

        PhoenixUnlock += 1;
        // The check is ==, so the unlock fires only once while the counter keeps rising.
        if (PhoenixUnlock == 3)
        {
            UnlockWindow.Unlock(GameDataEditor.GDEItemKeys.UnlockWindow_Unlock_Phoenix, 
                SaveManager.NowData.unlockList.UnlockCharacter, 
                GameDataEditor.GDEItemKeys.Character_Phoenix, true, true);
        }
    }
}
