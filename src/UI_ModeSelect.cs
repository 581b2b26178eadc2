/*
 * Mode-selection screen: the two mode buttons store the choice in the saved game options'
 * CasualMode flag and play the exit animation, and PartySelect closes this screen and opens the
 * party selection UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ModeSelect : UI
{
    public Animator HopeAni;
    public Animator NomalAni;
    public Animator MainAni;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HopeSelect()
    {
        SaveManager.NowData.GameOptions.CasualMode = true;
        MainAni.Play("ModeSelectExit");
    }
    public void NomalSelect()
    {
        SaveManager.NowData.GameOptions.CasualMode = false;
        MainAni.Play("ModeSelectExit");
    }

    public void PartySelect()
    {
        SelfDestroy();
        UIManager.InstantiateActive(UIManager.inst.PartyAddUI).GetComponent<StartPartySelect>().Init(2, 0, null);
    }


}
