/*
 * Runs the party-selection window: Init sizes the slot row and fills the Align grid with
 * CharacterButtons, either the whole enabled roster for a new run (select of 2 or more) or a few
 * random recruits (select of 1). A button click reaches InfoView, which shows that character and
 * stores its Chars index in NowSelectedVIew; Select then writes that index into the first empty
 * unlocked SelectedAlly slot. Update re-checks the slots every frame to enable the input button
 * and to show the Apll object once every unlocked slot is filled. Apply turns the slot indices
 * back into Chars entries and adds them to the party, or hands one to the camp event. Init must
 * run before the others because it replaces Selected, and InfoView must run before Select,
 * ViewIllust or SkillView, since NowSelectedVIew starts at -1.
 */
using UnityEngine;

using System;
using System.Linq.Expressions;

using System.Collections.Generic;

using UnityEngine.UI;
using DarkTonic.MasterAudio;
using I2.Loc;
using GameDataEditor;
using TMPro;
public class StartPartySelect : UI
{
    /// <summary>
    /// Characters behind the buttons, in button order: the index each button gets in Init is the
    /// index into this list that SelectedAlly.CharacterNum later holds.
    /// </summary>
    public List<GDECharacterData> Chars = new List<GDECharacterData>();

    public GameObject CharSelect;
    public Transform Align;

    public TextMeshProUGUI Name;
    public Image Role;
    public Sprite RoleB_DPS;
    public Sprite RoleB_Tank;
    public Sprite RoleB_Sup;

    public Sprite Role_DPS;
    public Sprite Role_Tank;
    public Sprite Role_Sup;
    public Sprite Lock;

    public TextMeshProUGUI ClearText;
    public TextMeshProUGUI Desc;
    public TextMeshProUGUI PassiveName;
    public Button InputButton;

    public Transform Illust;
    public Transform IllustView;

    public Image PassiveImage;
    public Animator InfoAni;
    public GameObject StartButton;

    public InventoryManager SavedItem;

    /// <summary>
    /// Slot widgets. Init cuts this array down to select + locked entries, and the first Locked
    /// entries are pre-filled slots. CharacterNum of -1 marks an empty slot.
    /// </summary>
    public SelectedAlly[] Selected;

    public Transform Apll;

    public PassivePreview ppreview;

    public GameObject SelectDifficulty;

    public Image CasualButton;
    public Image OriginButton;
    public Image OriginNButton;
    public Sprite Canclebt;
    public Sprite Selectbt;

    /// <summary>
    /// Index into Chars of the character now shown. It stays -1 until InfoView runs.
    /// </summary>
    public int NowSelectedVIew = -1;
    public int SelectNum;
    public GameObject FullIllustView;
    [HideInInspector]
    public int Locked;
    /// <summary>
    /// Set only when Init gets a camp event. While it is set, Apply gives the pick to the camp's
    /// NewParty instead of adding it to the party.
    /// </summary>
    Camp isCamp;
    public void IllustViewOn()
    {
        IllustViewAni.SetBool("On", true);
    }
    public void IllustViewOff(){
        IllustViewAni.SetBool("On", false);
    }
    public Animator IllustViewAni;


    public GameObject CasualObject;
    public GameObject ExpertObject;

    /// <summary>
    /// Difficulty 0. Each of the three difficulty handlers gives Selectbt only to its own button
    /// and Canclebt to the other two, turns on at most one of CasualObject and ExpertObject, and
    /// sets AP to 3 in every case.
    /// </summary>
    public void SelectOrigin(){
        MasterAudio.PlaySound("SE_ClickButton");
        SaveManager.NowData.GameOptions.Difficulty = 0;

        OriginNButton.sprite = Canclebt;
        CasualButton.sprite = Canclebt;
        OriginButton.sprite = Selectbt;

        CasualObject.SetActive(false);
        ExpertObject.SetActive(false);

        PlayData.AP = 3;
    }
    /// <summary>
    /// Difficulty 1; this handler makes CasualObject the visible panel.
    /// </summary>
    public void SelectCasual(){
        MasterAudio.PlaySound("SE_ClickButton");
        SaveManager.NowData.GameOptions.Difficulty = 1;

        OriginNButton.sprite = Canclebt;
        CasualButton.sprite = Selectbt;
        OriginButton.sprite = Canclebt;
        CasualObject.SetActive(true);
        ExpertObject.SetActive(false);

        PlayData.AP = 3;
    }
    /// <summary>
    /// Difficulty 2; this handler makes ExpertObject the visible panel.
    /// </summary>
    public void SelectOriginN(){
        MasterAudio.PlaySound("SE_ClickButton");
        SaveManager.NowData.GameOptions.Difficulty = 2;
        OriginNButton.sprite = Selectbt;
        OriginButton.sprite = Canclebt;
        CasualButton.sprite = Canclebt;
        
        CasualObject.SetActive(false);
        ExpertObject.SetActive(true);

        PlayData.AP = 3;
    }

    /// <summary>
    /// Pointer-exit counterpart of the three Enter handlers below: it removes whichever tooltip
    /// they made.
    /// </summary>
    public void ExitButton(){
        ToolTipWindow.ToolTipDestroy();
    }
    /// <summary>
    /// Each Enter handler opens a localized description tooltip anchored on the difficulty panel.
    /// </summary>
    public void OriginNEnter(){

        ToolTipWindow.NewToolTip(SelectDifficulty.transform, ScriptLocalization.UI_SelectParty.OriginDesc, 800, Vector2.zero, Vector2.zero, Vector2.zero);
    }
    public void OriginEnter(){
        ToolTipWindow.NewToolTip(SelectDifficulty.transform, ScriptLocalization.UI_SelectParty.NomalDesc, 800, Vector2.zero, Vector2.zero, Vector2.zero);
    }
    public void CasualEnter(){

        ToolTipWindow.NewToolTip(SelectDifficulty.transform, ScriptLocalization.UI_SelectParty.CasualDesc, 800, Vector2.zero, Vector2.zero, Vector2.zero);
    }



    /// <summary>
    /// The tutorial flag is raised only once the tutorial has been finished.
    /// </summary>
    public override void Start(){
        if (SaveManager.NowData.TutorialEnd)
        {
            TutorialSystem.TutorialFlag(14);
        }
    }
    /// <summary>
    /// Uses the no-glasses illustration only when one exists and the DeleteGlasses option is on; in
    /// every other case it uses FullIllust. Each call creates a new view object.
    /// </summary>
    public void ViewIllust()
    {
        MasterAudio.PlaySound("SE_ClickButton");

        if(Chars[NowSelectedVIew].FullIllust_NoGlass != null && SaveManager.NowData.GameOptions.DeleteGlasses)
        UIManager.InstantiateActive(FullIllustView).GetComponent<Image>().sprite = Chars[NowSelectedVIew].FullIllust_NoGlass;
        else
        UIManager.InstantiateActive(FullIllustView).GetComponent<Image>().sprite = Chars[NowSelectedVIew].FullIllust;
    }

    public void Update()
    {
        // The casual difficulty button is hidden again every frame, whatever Init or SelectCasual
        // did.
        CasualButton.gameObject.SetActive(false);
        // The input button is disabled when the shown character already sits in an unlocked slot.
        // Example: Locked 1 and unlocked slots holding 3 and -1 with NowSelectedVIew 3 gives
        // IsSelected true. Before any InfoView, NowSelectedVIew is -1 and matches an empty slot,
        // so the button also starts disabled.
        bool IsSelected = false;
        for (int i = Locked; i < Selected.Length; i++)
        {
            if (Selected[i].CharacterNum == NowSelectedVIew)
            {
                IsSelected = true;
            }
        }
        if (IsSelected)
        {
            InputButton.interactable = false;
        }
        else
        {
            InputButton.interactable = true;
        }
        
        // Apll shows only when no unlocked slot is still -1. If Locked equals the slot count, the
        // loop never runs and it shows at once.
        bool IsClear = true;
        for (int i = Locked; i < Selected.Length; i++)
        {
            if (Selected[i].CharacterNum == -1)
            {
                IsClear = false;
            }
        }
        Apll.gameObject.SetActive(IsClear);


        // Exactly one of the two mode views stays visible, chosen by the CasualMode option.
        HopeModeView.SetActive(false);
        NomalModeView.SetActive(false);

        if(SaveManager.NowData.GameOptions.CasualMode)
        {
            HopeModeView.SetActive(true);
        } else
        {
            NomalModeView.SetActive(true);
        }
    }

    /// <summary>
    /// select is the number of slots the player fills and locked is the number of pre-filled
    /// leading slots. Example: select 2 and locked 1 give three slots, with slot 0 locked.
    /// </summary>
    public void Init(int select, int locked = 0, Camp CampEvent = null)
    {
        Locked = locked;
        SelectNum = select;
        // The new array reuses the first select + locked slot objects from the scene array, so
        // that array needs at least that many entries.
        SelectedAlly[] NewSelected = new SelectedAlly[select + locked];
        if(select == 1)
        {
            ModeSelectObject.SetActive(false);
        }
        if(CampEvent != null)
        {
            isCamp = CampEvent;
        }
        // Slot objects past the used count are deactivated, but they are still dropped from
        // Selected when it is replaced below.
        for (int i = 0; i < Selected.Length; i++)
        {
            if (i >= select + Locked)
            {
                Selected[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < NewSelected.Length; i++)
        {
            NewSelected[i] = Selected[i];
        }
        Selected = NewSelected;
        // Every kept slot gets a back-reference to this window, and only the leading Locked ones
        // are set up as locked.
        for (int i = 0; i < Selected.Length; i++)
        {
            Selected[i].Main = this;
            if (Locked > i)
            {
                Selected[i].InitLock(i);
            }
        }

        // Buttons from a previous Init are removed before the grid is rebuilt.
        ChildClear.Clear(Align);
        List<string> keys;
        GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Character, out keys);
        foreach (string key in keys)
        {
            Statistics_Character charData = SaveManager.NowData.statistics.GetCharData(key);
        }
        // Cleared so that button indices created below start at 0 and line up with Chars.
        Chars.Clear();
        
        // New-run roster mode: every enabled character is listed and the difficulty panel is
        // shown.
        if (select >= 2)
        {
            if (!string.IsNullOrEmpty(SaveManager.NowData.SaveedKey))
            {
                // The saved item is shown only when a saved key exists.
                SavedItem.gameObject.SetActive(true);
                List<ItemBase> P = new List<ItemBase>();
                ItemBase A = ItemBase.GetItem(SaveManager.NowData.SaveedKey);
                P.Add(A);
                SavedItem.CreateInven(P);
            }

            foreach (string key in keys)
            {
                GDECharacterData d = new GDECharacterData(key);

                if (!d.Off)
                {
                    Chars.Add(d);
                }
            }



            // Button i is given index i, which is its position in Chars.
            for (int i = 0; i < Chars.Count; i++)
            {
                CharacterButton button = Instantiate(CharSelect, Align).GetComponent<CharacterButton>();
                button.Init(this, Chars[i], i);
            }

            // The grid is padded with empty buttons up to 20 in total. If Chars has 20 or more
            // entries, numToFill is zero or negative and no padding is added.
            int numToFill = 20 - Chars.Count;
            for (int i = 0; i < numToFill; i++)
            {
                CharacterButton button = Instantiate(CharSelect, Align).GetComponent<CharacterButton>();
                button.Init(this, null, 100);
            }
            // The stored difficulty is re-applied through its handler, so the button sprites and
            // panels match it. Any value other than 1 or 2 falls back to difficulty 0.
            SelectDifficulty.SetActive(true);
            if(SaveManager.NowData.GameOptions.Difficulty == 1)
            {
                SelectCasual();
            }else if(SaveManager.NowData.GameOptions.Difficulty == 2)
            {
                SelectOriginN();
            }
            else
            {
                SelectOrigin();
            }
            
        }
        else if(select == 1)
        {
            // Recruit mode: a few random candidates are offered instead of the full roster.
            SelectDifficulty.SetActive(false);
            //NewChar
            List<GDECharacterData> TempList = new List<GDECharacterData>();
            foreach (var key in keys)
            {
                // The TW pair is never offered as a recruit.
                if(key == GameDataEditor.GDEItemKeys.Character_TW_Red || key == GameDataEditor.GDEItemKeys.Character_TW_Blue)
                {
                    continue;
                }
                GDECharacterData d = new GDECharacterData(key);

                // A candidate must not already be in DonAliveChars and must not be Off. A Lock
                // character also has to be unlocked in the save's character unlock list.
                if(PlayData.TSavedata.DonAliveChars.Find(s => s == key) == null && !d.Off)
                {
                    if(!d.Lock)
                    {
                        TempList.Add(d);
                    }
                    else if(d.Lock && SaveManager.IsUnlock(d.Key, SaveManager.NowData.unlockList.UnlockCharacter))
                    {
                        TempList.Add(d);
                    }
                }

            }
            // Three candidates are offered, or four once the RecruitSlot upgrade is unlocked.
            int num = 3;
            if(SaveManager.IsUnlock(GDEItemKeys.ArkUpgrade_RecruitSlot))
            {
                num = 4;
            }

            for (int i = 0; i < num; i++)
            {
                bool SupNone = false;
                bool DPSNone = false;
                bool TankNone = false;
                // Only the first candidate looks at roles: a flag stays true for each role that no
                // current party member has.
                if(i == 0)
                {

                    DPSNone = true;
                    TankNone = true;
                    SupNone = true;
                    foreach (Character C in PlayData.TSavedata.Party)
                    {
                        if(C.GetData.Role.Key == GDEItemKeys.CharRole_Role_DPS)
                        {
                            DPSNone = false;
                        }
                        if(C.GetData.Role.Key == GDEItemKeys.CharRole_Role_Support)
                        {
                            SupNone = false;
                        }
                        if(C.GetData.Role.Key == GDEItemKeys.CharRole_Role_Tank)
                        {
                            TankNone = false;
                        }
                    }
                }
                // When the pool runs out, no button is made for that slot, so fewer than num
                // candidates can appear.
                if(TempList.Count != 0)
                {
                    // A missing role is filled in the fixed order Support, DPS, Tank, and only the
                    // first missing role is tried. Example: if the party lacks Support and Tank
                    // and the pool has no Support, the plain random pick is kept and Tank is not
                    // tried.
                    GDECharacterData Picked = TempList.Random();
                    if(SupNone){
                        List<GDECharacterData> CharList = new List<GDECharacterData>();
                        foreach (GDECharacterData c in TempList)
                        {
                            if(c.Role.Key == GDEItemKeys.CharRole_Role_Support)
                            {
                                CharList.Add(c);
                            }
                        }
                        if(CharList.Count != 0)
                        {
                            Picked = CharList.Random();
                        }
                    }
                    else if(DPSNone){
                        List<GDECharacterData> CharList = new List<GDECharacterData>();
                        foreach (GDECharacterData c in TempList)
                        {
                            if(c.Role.Key == GDEItemKeys.CharRole_Role_DPS)
                            {
                                CharList.Add(c);
                            }
                        }
                        if(CharList.Count != 0)
                        {
                            Picked = CharList.Random();
                        }
                    }
                    else if(TankNone){
                        List<GDECharacterData> CharList = new List<GDECharacterData>();
                        foreach (GDECharacterData c in TempList)
                        {
                            if(c.Role.Key == GDEItemKeys.CharRole_Role_Tank)
                            {
                                CharList.Add(c);
                            }
                        }
                        if(CharList.Count != 0)
                        {
                            Picked = CharList.Random();
                        }
                    }
                    

                    // On the very first try at stage 1, the first candidate is replaced by
                    // Character_Lian from the pool.
                    if(i == 0)
                    {
                        if(SaveManager.NowData.TryNum == 0)
                        {
                            if(PlayData.TSavedata.StageNum == 1)
                            Picked = TempList.Find(s => s.Key == GameDataEditor.GDEItemKeys.Character_Lian);

                        }
                    }
                    // Chars gets exactly one entry per button made here, so index i still matches
                    // the position in Chars.
                    CharacterButton button = Instantiate(CharSelect, Align).GetComponent<CharacterButton>();
                    Chars.Add(Picked);
                    button.Init(this, Picked, i);
                    // The pick is removed from the pool so no character is offered twice.
                    TempList.Remove(Picked);
                }
            }

        }

    }

    public void Apply(bool QuickRestart)
    {
        MasterAudio.PlaySound("SE_ClickButton");
        // A new run (two or more slots) resets the party, Lucy's character and skills, and the
        // dead list before anyone is added.
        if (SelectNum >= 2)
        {

            PlayData.TSavedata.Party.Clear();
            PlayData.TSavedata.LucyInfo = new Character();
            PlayData.TSavedata.LucyInfo.LucyInit();

            PlayData.TSavedata.DonAliveChars.Clear();
            PlayData.TSavedata.LucySkills.Clear();
            PlayData.TSavedata.LucySkills.Add(GDEItemKeys.Skill_S_Lucy_0);
            PlayData.TSavedata.LucySkillList_Legendary.Add(GDEItemKeys.Skill_S_Lucy_0);
            // The identify scroll is added as a known item only when SaveManager.Difficalty is not
            // 2.
            if(SaveManager.Difficalty != 2)
            {
                PlayData.TSavedata.IdentifyItems.Add(GDEItemKeys.Item_Scroll_Scroll_Identify);
            }
            
            // The Dialogue on this object plays only on the first try.
            if(SaveManager.NowData.TryNum == 0)
            {
                GetComponent<Dialogue>().Activate();
            }
        }

        if (QuickRestart)
        {
            // Quick restart skips the slots and re-adds the two characters recorded by the
            // previous run's Apply.
            FieldSystem.PartyAdd(new GDECharacterData(PlayData.TSavedata.LastPickChar1), 0);
            FieldSystem.PartyAdd(new GDECharacterData(PlayData.TSavedata.LastPickChar2), 0);
        }
        else
        {
            // Only unlocked slots are applied. In camp mode each slot overwrites NewParty, so with
            // more than one unlocked slot the last one's character is the one kept.
            for (int i = Locked; i < Selected.Length; i++)
            {
                if(isCamp != null)
                {
                    isCamp.NewParty = Chars[Selected[i].CharacterNum];
                }
                else
                {
                    FieldSystem.PartyAdd(Chars[Selected[i].CharacterNum], 0);
                }
            
            }
        }

        if(SelectNum >= 2)
        {
            // The first two party members are stored for a later quick restart, so the party must
            // hold at least two characters here.
            PlayData.TSavedata.LastPickChar1 = PlayData.TSavedata.Party[0].KeyData;
            PlayData.TSavedata.LastPickChar2 = PlayData.TSavedata.Party[1].KeyData;
        }

        // On quick restart the window is left open.
        if(!QuickRestart)
        {
            SelfDestroy();
        }


    }

    /// <summary>
    /// Num is the Chars index sent by the clicked button. It fills the info panel and makes this
    /// character the target of Select, ViewIllust and SkillView.
    /// </summary>
    public void InfoView(int Num){
        MasterAudio.PlaySound("SE_ClickButton");
        Name.text = Chars[Num].name;
        // A role outside these three leaves the previous sprite in place.
        if (Chars[Num].Role.Key == GDEItemKeys.CharRole_Role_DPS)
        {
            Role.sprite = RoleB_DPS;
        }
        if (Chars[Num].Role.Key == GDEItemKeys.CharRole_Role_Support)
        {
            Role.sprite = RoleB_Sup;
        }
        if (Chars[Num].Role.Key == GDEItemKeys.CharRole_Role_Tank)
        {
            Role.sprite = RoleB_Tank;
        }
        Desc.text = Chars[Num].SelectInfo;
        PassiveName.text = Chars[Num].PassiveName;
        // Without a passive icon, the image from the last character viewed stays.
        if (Chars[Num].PassiveIcon != null)
        {
            PassiveImage.sprite = Misc.CreatSprite(Chars[Num].PassiveIcon);
        }
        // Both illustration holders are emptied before the battle prefab is placed in each, so
        // views do not pile up.
        ChildClear.Clear(Illust);
        ChildClear.Clear(IllustView);
        Misc.UIInst(Chars[Num].BattleChar, Illust);
        Misc.UIInst(Chars[Num].BattleChar, IllustView);
        // Rebind before Play makes the info animation restart from the start on every click.
        InfoAni.Rebind();
        InfoAni.Play("InfoView");

        NowSelectedVIew = Num;

        // A temporary battle ally is built only to give the passive preview its Info.
        BattleAlly main = PlayData.TempBattleChar(Chars[NowSelectedVIew]);

        ppreview.Info = main.Info;

        Statistics_Character Data = SaveManager.NowData.statistics.GetCharData(Chars[Num].Key);

        // The badge shows the highest clear reached. Casual mode reads only the Hope counters
        // (expert over normal). Otherwise expert beats normal, which beats casual. With no clears
        // the badge is hidden.
        if(SaveManager.NowData.GameOptions.CasualMode)
        {
            if(Data.HopeExpertClear >= 1)
            {
                ClearText.gameObject.SetActive(true);
                ClearText.text = ScriptLocalization.UI_SelectParty.ClearText_Expert;
            }
            else if(Data.HopeNomalClear >= 1)
            {
                ClearText.gameObject.SetActive(true);
                ClearText.text = ScriptLocalization.UI_SelectParty.ClearText_Nomal;
            }
            else
            {
                ClearText.gameObject.SetActive(false);
            }
        }
        else
        {
        if(Data.ExpertClear >= 1)
        {
            ClearText.gameObject.SetActive(true);
            ClearText.text = ScriptLocalization.UI_SelectParty.ClearText_Expert;
        }
        else if(Data.NomalClear >= 1)
        {
            ClearText.gameObject.SetActive(true);
            ClearText.text = ScriptLocalization.UI_SelectParty.ClearText_Nomal;
        }
        else if(Data.CasualClear >= 1)
        {
            ClearText.gameObject.SetActive(true);
            ClearText.text = ScriptLocalization.UI_SelectParty.ClearText_Casual;
        }
        else
        {
            ClearText.gameObject.SetActive(false);
        }

        }
        
    }

    /// <summary>
    /// Picking either TW character selects the pair together.
    /// </summary>
    public void Select(){

        if(Chars[NowSelectedVIew].Key == GameDataEditor.GDEItemKeys.Character_TW_Blue|| Chars[NowSelectedVIew].Key == GameDataEditor.GDEItemKeys.Character_TW_Red)
        {
            // Despite its name, IsEmpty becomes true when any slot, locked ones included, is
            // filled. So the pair is placed only when every slot is empty.
            bool IsEmpty = false;
            foreach(SelectedAlly A in Selected)
            {
                if(A.CharacterNum != -1)
                {
                    IsEmpty = true;
                }
            }
            if(IsEmpty)
            return;

            MasterAudio.PlaySound("SE_ClickButton");

            // Red always goes to slot 0 and Blue to slot 1, whatever Locked is, so at least two
            // slots are needed.
            for (int j = 0; j < Chars.Count; j++)
            {
                if(Chars[j].Key == GameDataEditor.GDEItemKeys.Character_TW_Red)
                {
                    Selected[0].Input(j);
                }
            }
            for (int j = 0; j < Chars.Count; j++)
            {
                if(Chars[j].Key == GameDataEditor.GDEItemKeys.Character_TW_Blue)
                {
                    Selected[1].Input(j);
                }
            }
            return;
        }

        MasterAudio.PlaySound("SE_ClickButton");
        // Any other character goes into the first empty unlocked slot. If none is empty, only the
        // click sound plays.
        for (int i = Locked; i < Selected.Length; i++)
        {
            if (Selected[i].CharacterNum == -1)
            {
                Selected[i].Input(NowSelectedVIew);
                break;
            }
        }
    }

    /// <summary>
    /// Builds a preview list in three passes: the character's normal skills, its rare skills, then
    /// Lucy draw skills tied to this character. A skill not yet unlocked for preview is shown as
    /// the S_KnownSkill placeholder wearing the real skill's button and skill images.
    /// </summary>
    public void SkillView()
    {
        MasterAudio.PlaySound("SE_ClickButton");
        List<Skill> ListSkills = new List<Skill>();
        BattleAlly b = PlayData.TempBattleChar(Chars[NowSelectedVIew]);

        foreach (GameDataEditor.GDESkillData data in PlayData.ALLSKILLLIST)
        {
            if (data.User == Chars[NowSelectedVIew].Key)
            {
                if(SaveManager.IsUnlock(data.Key, SaveManager.NowData.unlockList.SkillPreView))
                {
                    ListSkills.Add(Skill.TempSkill(data.Key, b, PlayData.TempBattleTeam));
                    

                }
                else
                {
                    Skill skill = Skill.TempSkill(data.Key, b, PlayData.TempBattleTeam);
                    Skill DefSkill = Skill.TempSkill(new GDESkillData(GDEItemKeys.Skill_S_KnownSkill).Key, b, PlayData.TempBattleTeam);

                    DefSkill.Image_Button = skill.Image_Button;
                    DefSkill.Image_Skill = skill.Image_Skill;

                    ListSkills.Add(DefSkill);
                }
                
            }
        }

        foreach (GameDataEditor.GDESkillData data in PlayData.ALLRARESKILLLIST)
        {
            if (data.User == Chars[NowSelectedVIew].Key)
            {
                if(SaveManager.IsUnlock(data.Key, SaveManager.NowData.unlockList.SkillPreView))
                {
                    ListSkills.Add(Skill.TempSkill(data.Key, b, PlayData.TempBattleTeam));
                    

                }
                else
                {
                    Skill skill = Skill.TempSkill(data.Key, b, PlayData.TempBattleTeam);
                    Skill DefSkill = Skill.TempSkill(new GDESkillData(GDEItemKeys.Skill_S_KnownSkill).Key, b, PlayData.TempBattleTeam);

                    DefSkill.Image_Button = skill.Image_Button;
                    DefSkill.Image_Skill = skill.Image_Skill;
                    // A rare placeholder is flagged Rare so it still reads as a rare skill.
                    DefSkill.MySkill.Rare = true;
                    
                    ListSkills.Add(DefSkill);
                }
                
            }
        }

        foreach (GameDataEditor.GDESkillData data in PlayData.ALLSKILLLIST)
        {
            if (data.User == "LucyDraw" && data.LucyPartyDraw == Chars[NowSelectedVIew].Key)
            {
                if(SaveManager.IsUnlock(data.Key, SaveManager.NowData.unlockList.SkillPreView))
                {
                    // Lucy draw skills are built with Lucy's temporary character as their user,
                    // not the selected character.
                    ListSkills.Add(Skill.TempSkill(data.Key, PlayData.TempBattleTeam.LucyChar, PlayData.TempBattleTeam));
                    

                }
                else
                {
                    Skill skill = Skill.TempSkill(data.Key, PlayData.TempBattleTeam.LucyChar, PlayData.TempBattleTeam);
                    Skill DefSkill = Skill.TempSkill(new GDESkillData(GDEItemKeys.Skill_S_KnownSkill).Key, PlayData.TempBattleTeam.LucyChar, PlayData.TempBattleTeam);

                    // A placeholder for a Lucy skill takes the Lucy skill category.
                    DefSkill.MySkill.Category = new GDESkillCategoryData(GameDataEditor.GDEItemKeys.SkillCategory_LucySkill);

                    DefSkill.Image_Button = skill.Image_Button;
                    DefSkill.Image_Skill = skill.Image_Skill;
                    ListSkills.Add(DefSkill);
                }
                
            }
        }
        SelectSkillList.NewSelectSkillList(true, ScriptLocalization.System_SkillSelect.SkillPreView, ListSkills, null, true, true);
        


    }
    /// <summary>
    /// Hidden by Init when only one slot is chosen.
    /// </summary>
    public GameObject ModeSelectObject;
    /// <summary>
    /// This window is destroyed before the mode-select UI is created.
    /// </summary>
    public void ModeChange(){
        SelfDestroy();
        UIManager.InstantiateActive(UIManager.inst.ModeSelectUI);
    }

    /// <summary>
    /// Update keeps exactly one of these two visible, based on CasualMode.
    /// </summary>
    public GameObject HopeModeView;
    public GameObject NomalModeView;
}
