/*
 * Runs the camp scene on the field. Start chooses which props (save object, Vending, HuzUnlock)
 * appear for the current stage. CampEnable plays the full entry coroutine _CampEnable until
 * _CampEnd has set CampEnd; after that it only reopens the UI through AfterEnable. The entry fades
 * out, turns on the camp props and lights, places figures for LucyMain and each party member,
 * fades back in, may start a one-off dialogue between two party members, and initialises the
 * CampUI. While EnableCamp is true, Update keeps the main camera at CameraPos; _CampEnd restores
 * the saved map, player and lights, adds NewParty if set, and re-arms the EventObject.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Camp : MonoBehaviour
{
    public List<Transform> PartyPos;
    public List<Transform> LucyPos;
    public GameObject ObjectLight_Main;
    public DLight Light1;
    public DLight Light2;
    public List<GameObject> EnableObjects;
    public Animator CampAni;
    public Transform CameraPos;

    /// <summary>
    /// Given the field system every frame while the camp is active; OriginalEffect holds the map
    /// that was current on entry so that _CampEnd can put it back.
    /// </summary>
    public StageMapChange CampEffect;
    public StageMapChange OriginalEffect;
    public CampUI UIObject;

    public GameObject CampUIObject;

    public bool AddParty;
    public bool Healed;
    /// <summary>
    /// Set by _CampEnd; once true, CampEnable skips the entry scene and only reopens the UI.
    /// </summary>
    public bool CampEnd;

    public bool SweetPotato;

    /// <summary>
    /// True from partway through _CampEnd's counterpart _CampEnable until _CampEnd restores the
    /// field; Update reads it every frame to decide who owns the camera.
    /// </summary>
    bool EnableCamp;

    /// <summary>
    /// Character that joins when the camp is left; PartyAdded keeps NewPartyadd from adding it more
    /// than once.
    /// </summary>
    public GDECharacterData NewParty;
    public bool PartyAdded;
    public bool Identify;

    public GameObject Vending;
    public GameObject SaveObject;

    void Start()
    {
        // The save object stays hidden on stage 1 while TryNum is at most 2.
        if (PlayData.TSavedata.StageNum == 1 && SaveManager.NowData.TryNum <= 2)
        {
            SaveObject.SetActive(false);
        }
        // The vending machine is shown on stages 2 and 4 and hidden on every other stage.
        if (PlayData.TSavedata.StageNum == 2 || PlayData.TSavedata.StageNum == 4)
        {
            Vending.SetActive(true);
        }
        else
        {
            Vending.SetActive(false);
        }

        // Any one of the three conditions hides HuzUnlock, so it can only appear from stage 2 on
        // and only while Character_Queen is missing from the unlock list.
        if (PlayData.TSavedata.StageNum == 1 || SaveManager.NowData.unlockList.UnlockCharacter.Find(a => a == GDEItemKeys.Character_Queen) != null || Misc.RandomPer(100,33))
        {
            HuzUnlock.SetActive(false);
        }
        MasterAudio.PlaySound("CampAmbi");
    }
    public void OnDestroy()
    {
    }
    void Update()
    {

        // Outside the camp, CamStop is written false every frame, so this component releases the
        // camera as soon as EnableCamp drops.
        if (EnableCamp)
        {
            FieldSystem.instance.CamStop = true;
            FieldSystem.instance.MainCamSmooth.Move(CameraPos.position);
            FieldSystem.instance.MainCamSmooth.Rotate(CameraPos.rotation);
            CampEffect.UpdateCam(FieldSystem.instance);
            
        }
        else
        {
            FieldSystem.instance.CamStop = false;
        }
    }
    public void CampEnable()
    {

        if (!CampEnd)
        {
            // Marks the event object used so it cannot be triggered again during the scene;
            // _CampEnd clears _Useless afterwards to re-arm it.
            GetComponent<EventObject>().Useless();
            StartCoroutine(_CampEnable());
        }
        else
        {
            AfterEnable();
        }
    }
    public void AfterEnable()
    {
        // Reopens only the UI, without replaying the entry scene or the dialogue.
        UIObject = UIManager.InstantiateActive(CampUIObject).GetComponent<CampUI>();
        UIObject.Init(this);
    }
    public void CampTutorial()
    {
        TutorialSystem.TutorialFlag(13);
    }
    public void SaveTutorial()
    {
        TutorialSystem.TutorialFlag(17);
    }
    public IEnumerator _CampEnable()
    {
        // Saved before anything changes so that _CampEnd can restore NowMap.
        OriginalEffect = FieldSystem.instance.NowMap;
        UIManager.inst.ForceFadeOut();

        // Realtime waits are unaffected by Time.timeScale.
        yield return new WaitForSecondsRealtime(0.5f);

        EnableCamp = true;
        FieldSystem.instance.Player.SetActive(false);
        CampAni.Play("CampCamera_Enter");
        foreach (GameObject i in EnableObjects)
        {
            i.SetActive(true);

        }
        ObjectLight_Main.SetActive(true);
        Light1.gameObject.SetActive(true);
        Light2.gameObject.SetActive(true);
        // With int bounds Range excludes the maximum, so random is 0 or 1 and picks one of the two
        // LucyPos slots; the slot also picks the sprite pair: slot 0 uses sprites 2 and 3, slot 1
        // uses 0 and 1.
        int random = UnityEngine.Random.Range(0, 2);
        LucyMain = Instantiate(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_Object_CampSDObject).Gameobject, LucyPos[random]);
        LucyMain.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        if (random == 0)
        {
            LucyMain.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp).Sprites[2];
            LucyMain.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp).Sprites[3];
            // The skin_3 branch swaps to the Cat image set but keeps the same sprite indices as
            // the slot.
            if (SaveManager.NowData.LucySkin == "skin_3")
            {
                LucyMain.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp_Cat).Sprites[2];
                LucyMain.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp_Cat).Sprites[3];
            }
        }
        else
        {
            LucyMain.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp).Sprites[0];
            LucyMain.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp).Sprites[1];
            if (SaveManager.NowData.LucySkin == "skin_3")
            {
                LucyMain.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp_Cat).Sprites[0];
                LucyMain.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_LucyCamp_Cat).Sprites[1];
            }
        }
        // Party member i is placed at PartyPos[i], and a member whose CampSD list is empty gets no
        // figure. Character_TW_Red and Character_TW_Blue move their slot to a fixed local position
        // before the figure is created.
        for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
        {
            if (PlayData.TSavedata.Party[i].GetData.CampSD.Count != 0)
            {
                if (PlayData.TSavedata.Party[i].KeyData == GDEItemKeys.Character_TW_Red)
                {
                    PartyPos[i].localPosition = new Vector3(2.19f, 1.2f, 0);
                }
                if (PlayData.TSavedata.Party[i].KeyData == GDEItemKeys.Character_TW_Blue)
                {
                    PartyPos[i].localPosition = new Vector3(3.41f, 0.6f, 0);
                }

                GameObject TempSD = Instantiate(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_Object_CampSDObject).Gameobject, PartyPos[i]);
                TempSD.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

                // Slots 0 and 1 use CampSD frames 0 and 1, slots 2 and up use frames 2 and 3, and
                // slots 1 and 2 are mirrored. For example, the third member (i = 2) shows
                // CampSD[2] and [3] flipped, and a fourth (i = 3) shows the same frames unflipped;
                // members from slot 2 on need at least four CampSD sprites.
                if (i <= 1)
                {
                    TempSD.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = PlayData.TSavedata.Party[i].GetData.CampSD[0];
                    TempSD.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = PlayData.TSavedata.Party[i].GetData.CampSD[1];
                    if (i == 1)
                    {
                        TempSD.transform.Find("Char").GetComponent<SpriteRenderer>().flipX = true;
                        TempSD.transform.Find("Light").GetComponent<SpriteRenderer>().flipX = true;
                    }
                }
                else
                {
                    TempSD.transform.Find("Char").GetComponent<SpriteRenderer>().sprite = PlayData.TSavedata.Party[i].GetData.CampSD[2];
                    TempSD.transform.Find("Light").GetComponent<SpriteRenderer>().sprite = PlayData.TSavedata.Party[i].GetData.CampSD[3];
                    if (i == 2)
                    {
                        TempSD.transform.Find("Char").GetComponent<SpriteRenderer>().flipX = true;
                        TempSD.transform.Find("Light").GetComponent<SpriteRenderer>().flipX = true;
                    }
                }
            }
        }

        // Fades back in only after every figure is placed, so the setup is never visible.
        yield return StartCoroutine(UIManager.inst.FadeBlack_In(0.1f));
        yield return new WaitForSecondsRealtime(0.5f);


        // The UI is created here, but Init waits until a dialogue has been chosen and started.
        UIObject = UIManager.InstantiateActive(CampUIObject).GetComponent<CampUI>();
        List<GDESimpleCampDialogueData> AllCampDIalogue = new List<GDESimpleCampDialogueData>();
        List<string> Keys = new List<string>();
        // Keeps only dialogues whose CharA and CharB names both match the Name of a current party
        // member.
        GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.SimpleCampDialogue, out Keys);
        foreach (string i in Keys)
        {
            GDESimpleCampDialogueData Temp = new GDESimpleCampDialogueData(i);
            if (PlayData.TSavedata.Party.Find(a => a.Name == Temp.CharA.name) != null && PlayData.TSavedata.Party.Find(a => a.Name == Temp.CharB.name) != null)
            {
                AllCampDIalogue.Add(Temp);
            }
        }
        GDESimpleCampDialogueData Selected = null;
        // Drops dialogues already listed in CampDialogueKeys, so each one plays at most once while
        // that list keeps it. For example, three eligible dialogues with one already seen leave
        // two to choose from.
        if (PlayData.TSavedata.CampDialogueKeys != null)
        {
            foreach (string i in PlayData.TSavedata.CampDialogueKeys)
            {
                GDESimpleCampDialogueData Temp = AllCampDIalogue.Find(a => a.Key == i);
                if (Temp != null)
                {
                    AllCampDIalogue.Remove(Temp);
                }
            }
        }
        if (AllCampDIalogue.Count != 0)
        {
            Selected = AllCampDIalogue.Random();
        }

        // The key is recorded before the dialogue starts, and the list is created on first use.
        if (Selected != null)
        {
            if (PlayData.TSavedata.CampDialogueKeys == null)
            {
                PlayData.TSavedata.CampDialogueKeys = new List<string>();
            }
            PlayData.TSavedata.CampDialogueKeys.Add(Selected.Key);
            // The dialogue runs as its own coroutine, so UIObject.Init below does not wait for it
            // to finish.
            StartCoroutine(CampDialogue(Selected, PlayData.TSavedata.Party.Find(a => a.Name == Selected.CharA.name), PlayData.TSavedata.Party.Find(a => a.Name == Selected.CharB.name)));
        }
        UIObject.Init(this);
    }
    public IEnumerator CampDialogue(GDESimpleCampDialogueData Selected, Character A, Character B)
    {
        // Lines play in order, each waiting for its text coroutine. A line containing [A] is shown
        // at A's ally window with the marker removed; any other line goes to B after [B] is
        // removed. For example, "[A]Hi" shows "Hi" at A.
        foreach (string i in Selected.Dialogues)
        {
            string Temp = (string)i.Clone();
            if (Temp.Contains("[A]"))
            {
                Temp = Temp.Replace("[A]", string.Empty);
                yield return StartCoroutine(BattleText.InstFieldText_CO(A.GetAllyWindow.TextPos, Temp));
            }
            else
            {
                Temp = Temp.Replace("[B]", string.Empty);
                yield return StartCoroutine(BattleText.InstFieldText_CO(B.GetAllyWindow.TextPos, Temp));
            }
        }
    }
    public IEnumerator _CampEnd()
    {
        // Set first, so a CampEnable call during the fade goes to AfterEnable.
        CampEnd = true;
        UIObject.Delete();

        yield return StartCoroutine(UIManager.inst.FadeBlack_Out(0.5f));
        FieldSystem.instance.NowMap = OriginalEffect;
        FieldSystem.instance.NowMap.PlayerLightOn = true;
        EnableCamp = false;
        FieldSystem.instance.Player.SetActive(true);
        Light1.gameObject.SetActive(false);
        // Any exception here is swallowed. The remaining steps in this block are skipped, and the
        // coroutine still continues to the fade-in and the re-arm below. NewPartyadd runs after
        // the party and LucyMain figures are hidden.
        try
        {
            foreach (Transform i in PartyPos)
            {
                i.gameObject.SetActive(false);
            }
            LucyMain.SetActive(false);
            NewPartyadd();
            foreach (GameObject i in EnableObjects)
            {
                i.SetActive(false);

            }

        }
        catch { }

        yield return new WaitForSecondsRealtime(1.0f);

        yield return StartCoroutine(UIManager.inst.FadeBlack_In(0.5f));
        // Re-armed only after the fade-in, so the camp cannot be entered again while the screen is
        // still black.
        GetComponent<EventObject>()._Useless = false;


    }
    public void NewPartyadd()
    {
        // Index is 2 when the party has exactly three members and 0 otherwise; for example, three
        // members give FieldSystem.PartyAdd(NewParty, 2).
        int Index = 0;
        if (PlayData.TSavedata.Party.Count == 3)
        {
            Index = 2;
        }
        if (NewParty != null && PartyAdded == false)
        {
            PartyAdded = true;
            FieldSystem.PartyAdd(NewParty, Index);
        }
    }
    public void NextMap()
    {
        FieldSystem.DelayInput(_NextMap());
    }
    public IEnumerator _NextMap()
    {
        yield return StartCoroutine(UIManager.inst.FadeSquare_Out());
        // Both camp sounds fade over the same one second that is waited below, so they are silent
        // before StageStart.
        MasterAudio.FadeOutAllOfSound("Campfire", 1.0f);
        MasterAudio.FadeOutAllOfSound("CampAmbi", 1.0f);
        yield return new WaitForSecondsRealtime(1.0f);
        FieldSystem.instance.StageStart(string.Empty);
    }
    GameObject LucyMain;
    public GameObject HuzUnlock;
}
