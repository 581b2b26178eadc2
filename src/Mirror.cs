/*
 * Mirror dialogue hooks that switch the player's Spine skin between skin_1 and skin_3, with skin_3
 * gated on its unlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Mirror : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
       
    }
    public void NomalCostume()
    {

    }
    public void CatCostume()
    {

    }

    public void NeedCat()
    {
        // Dialogue condition that disables the cat option until skin_3 is unlocked.
        if (!SaveManager.IsUnlock("skin_3"))
        {
            Dialogue.conversationOptionIsDisabled = true;
        }
    }
    public void ChangeCat()
    {
        FieldSystem.DelayInput(ChangeCat_());
    }
    public void ChangeNomal()
    {
        FieldSystem.DelayInput(ChangeNomal_());
    }
    /// <summary>
    /// Swaps the skin while the screen is black. It sets initialSkinName and the saved LucySkin,
    /// reinitialises the skeleton so the name takes effect, refreshes LucyM's skin, then holds 1
    /// real second before fading in.
    /// </summary>
    public IEnumerator ChangeCat_()
    {
        yield return UIManager.inst.FadeBlack_Out();
        FieldSystem.instance.Playercontrol.Spinedata.initialSkinName = "skin_3";
        SaveManager.NowData.LucySkin = "skin_3";
        FieldSystem.instance.Playercontrol.Spinedata.Initialize(true);
        FieldSystem.instance.LucyM.Skin.SkinUpdate();
        yield return new WaitForSecondsRealtime(1f);
        yield return UIManager.inst.FadeBlack_In();
    }
    public IEnumerator ChangeNomal_()
    {
        yield return UIManager.inst.FadeBlack_Out();
        FieldSystem.instance.Playercontrol.Spinedata.initialSkinName = "skin_1";
        SaveManager.NowData.LucySkin = "skin_1";
        FieldSystem.instance.Playercontrol.Spinedata.Initialize(true);
        FieldSystem.instance.LucyM.Skin.SkinUpdate();
        yield return new WaitForSecondsRealtime(1f);
        yield return UIManager.inst.FadeBlack_In();
    }
}
