/*
 * Drives the party stats screen. InitCWindows creates four character windows once, and Init fills
 * them from PlayData each time the screen opens. Update redraws the stats text, the scroll
 * position, each window's animator flags and whether the two soul upgrade buttons can be pressed,
 * every frame. The upgrade methods take the current level's cost from PlayData.Soul and then raise
 * that level in TSavedata.SoulUpgrade. DrawUpgrade offers three random skills through
 * SelectSkillList, and SkillAdd stores the chosen one and rebuilds the Lucy skill row.
 */
using GameDataEditor;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;
using DG.Tweening;
using I2.Loc;

public class CharStatV3 : UI
{

    public TextMeshProUGUI PartyStatsNum;

    public GameObject[] PartyAlign;
    public GameObject CharacterInfoPre;
    public GameObject SkillView;
    public Animator Ani;
    public SmoothMove LayoutMove;
    public int LayoutNum = 0;
    public bool PartyOpen;
    public TextMeshProUGUI[] SoulNum;

    public Button[] UpgradeButtons;
    /// <summary>
    /// Starts with four null slots so InitCWindows can fill them by index 0 to 3; PartyAlign needs
    /// at least four entries for that loop.
    /// </summary>
    public List<CharacterWindow> CWindows = new List<CharacterWindow>() { null, null, null, null };
    [HideInInspector]
    public GameObject SoulStoneObjectWIndow;
    public GameObject SelectButton;

    public GameObject UnlockObject;
    public GameObject ArkItemViewObject;

    public Transform ArkArtAlign;

    public Transform LucySkillAlign;
    /// <summary>
    /// Start and Init both call InitCWindows, and this flag keeps the windows from being
    /// instantiated a second time.
    /// </summary>
    bool IsInited;
    public override void Start()
    {
        InitCWindows();
    }

    public void InitCWindows()
    {
        if (!IsInited)
        {
            for (int i = 0; i < 4; i++)
            {
                CWindows[i] = Instantiate(CharacterInfoPre, PartyAlign[i].transform).GetComponent<CharacterWindow>();
            }
            IsInited = true;
        }
    }

    public override void Delete()
    {
        Close();
    }
    public override void SelfDestroy()
    {
        UIManager.CharstatClose();
    }
    /// <summary>
    /// 强化说明提示器
    /// </summary>
    public SimpleTooltip MPTooltip;
    // Update is called once per frame
    void Update()
    {
        float APnum = PlayData.AP;
        float speednum = PlayData.PartySpeed;
        float drawNum = PlayData.GetDraw;
        PartyStatsNum.text = APnum.ToString() + "\n" + speednum.ToString() + "\n" + drawNum.ToString();
        // The target y grows 255 per step, so LayoutNum 2 moves the layout to y 510.
        LayoutMove.Move(new Vector3(0, (255 * LayoutNum)));
        // While the party view is open, every window is set open and its button is disabled. Only
        // the window at LayoutNum then gets Alpha true.
        if (PartyOpen)
        {
            foreach (var item in CWindows)
            {
                item.Ani.SetBool("Open", true);
                item.Ani.SetBool("Alpha", false);
                item.Mybutton.enabled = false;
            }
            // A LayoutNum outside 0 to 3 throws when indexing CWindows, and the empty catch
            // swallows it so the rest of Update still runs.
            try
            {

                CWindows[LayoutNum].Ani.SetBool("Alpha", true);
            }
            catch
            {

            }
        }
        else
        {

            foreach (var item in CWindows)
            {
                item.Ani.SetBool("Open", false);
                item.Ani.SetBool("Alpha", true);
                item.Mybutton.enabled = true;
            }
        }

        // The cost tables are indexed by the current upgrade level, so at AP level 1 the label
        // shows MPUpgradeNum[1].
        SoulNum[0].text = PlayData.MPUpgradeNum[PlayData.TSavedata.SoulUpgrade.AP].ToString();
        SoulNum[1].text = PlayData.DrawUpgradeNum[PlayData.TSavedata.SoulUpgrade.SkillDraw].ToString();

        // Reset every frame, and switched on again only in the two level-gated branches below.
        MPTooltip.enabled = false;
        // The MP button can be pressed only if the soul balance covers the current cost and no
        // battle exists. Levels 1 and 2 add party conditions.
        if (PlayData.MPUpgradeNum[PlayData.TSavedata.SoulUpgrade.AP] <= PlayData.Soul && BattleSystem.instance == null)
        {
            // At level 1, this counts party members whose LV is not 1. Party levels {1,2,2,3} give
            // Sum 3 and enable the button. Levels {1,1,2,3} give Sum 2, which disables it and
            // shows the MPUpLv_1 tooltip.
            if (PlayData.TSavedata.SoulUpgrade.AP == 1)
            {
                int Sum = 0;
                foreach (var item in PlayData.TSavedata.Party)
                {
                    if (item.LV != 1)
                        Sum++;
                }
                if (Sum <= 2)
                {
                    UpgradeButtons[0].interactable = false;
                    MPTooltip.enabled = true;
                    MPTooltip.TooltipString = ScriptLocalization.UI.MPUpLv_1;
                }
                else
                {
                    UpgradeButtons[0].interactable = true;
                }
            }
            else if (PlayData.TSavedata.SoulUpgrade.AP == 2)
            {
                // At level 2, the party needs more than three members and none at LV 2 or below,
                // or the button is locked with the MPUpLv_2 tooltip.
                if (PlayData.TSavedata.Party.Count <= 3 || PlayData.TSavedata.Party.Find(a => a.LV <= 2) != null)
                {
                    UpgradeButtons[0].interactable = false;
                    MPTooltip.enabled = true;
                    MPTooltip.TooltipString = ScriptLocalization.UI.MPUpLv_2;
                }
                else
                {
                    UpgradeButtons[0].interactable = true;
                }
            }
            else
            {
                UpgradeButtons[0].interactable = true;
            }
        }
        else
        {
            UpgradeButtons[0].interactable = false;
        }

        // The draw upgrade has no party condition, only the cost and no-battle checks.
        if (PlayData.DrawUpgradeNum[PlayData.TSavedata.SoulUpgrade.SkillDraw] <= PlayData.Soul && BattleSystem.instance == null)
        {
            UpgradeButtons[1].interactable = true;
        }
        else
        {
            UpgradeButtons[1].interactable = false;
        }

        // Tab steps back only while this screen is the active UI and back is not disabled.
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (UIManager.NowActiveUI == this && !Misc.NullCheck(UIManager.NowActiveUI) && !UIManager.NowActiveUI.DisableBack)
            {
                UIManager.BackButton();
            }
        }
    }
    /// <summary>
    /// The cost is read before the level is raised, so the player pays for the level being left. No
    /// balance check happens here; the interactable state set in Update is what blocks an
    /// unaffordable press.
    /// </summary>
    public void MPUpgrade()
    {
        PlayData.Soul -= PlayData.MPUpgradeNum[PlayData.TSavedata.SoulUpgrade.AP];
        PlayData.TSavedata.SoulUpgrade.AP += 1;
    }
    /// <summary>
    /// Same charge-then-increment order as MPUpgrade, using the SPD level and SPDUpgradeNum.
    /// </summary>
    public void SPDUpgrade()
    {
        PlayData.Soul -= PlayData.SPDUpgradeNum[PlayData.TSavedata.SoulUpgrade.SPD];
        PlayData.TSavedata.SoulUpgrade.SPD += 1;
    }
    /// <summary>
    /// If another UI is active and nothing is stacked or waiting, the screen closes itself through
    /// UIManager. If this screen is active, it steps back instead.
    /// </summary>
    public void ESCButton()
    {
        if(UIManager.NowActiveUI != this && UIManager.BeforeUI.Count == 0 && UIManager.WaitUi.Count == 0)
        {
            SelfDestroy();
        }
        if (UIManager.NowActiveUI == this && !Misc.NullCheck(UIManager.NowActiveUI) && !UIManager.NowActiveUI.DisableBack)
        {
            UIManager.BackButton();
        }
    }
    /// <summary>
    /// Charges for and raises the SkillDraw level first, so the pool filter below already sees the
    /// new level.
    /// </summary>
    public void DrawUpgrade()
    {
        PlayData.Soul -= PlayData.DrawUpgradeNum[PlayData.TSavedata.SoulUpgrade.SkillDraw];
        PlayData.TSavedata.SoulUpgrade.SkillDraw += 1;
        List<Skill> list = new List<Skill>();

        List<GDESkillData> Myskills = new List<GDESkillData>();
        foreach (GDESkillData item in PlayData.ALLSKILLLIST)
        {
            // "LucyDraw3" skills join the pool once SkillDraw is at least 1. "LucyDraw" skills
            // with an empty LucyPartyDraw always qualify. Otherwise the party must contain a
            // member whose KeyData matches it.
            if (item.User == "LucyDraw3" && PlayData.TSavedata.SoulUpgrade.SkillDraw >= 1 && SaveManager.IsUnlock(item))
            {
                Myskills.Add(item);
            }
            else if (item.User == "LucyDraw" && SaveManager.IsUnlock(item))
            {
                if (item.LucyPartyDraw == string.Empty || PlayData.TSavedata.Party.Find(a => a.KeyData == item.LucyPartyDraw) != null)
                {
                    Myskills.Add(item);
                }
            }
        }
        // Drops party-bound skills whose KeyID is already in LucySkills.
        for (int i = 0; i < Myskills.Count; i++)
        {
            if (Myskills[i].LucyPartyDraw != string.Empty)
            {
                if (PlayData.TSavedata.LucySkills.Find(a => a == Myskills[i].KeyID) != null)
                {
                    Myskills.RemoveAt(i);
                    // Steps back after RemoveAt so the element that shifted into slot i is checked
                    // too.
                    i--;
                }
            }
        }
        // Three picks without repeats, because each pick is removed from the pool. Each pick is
        // added to the SkillPreView unlock list if it is not there yet.
        for (int i = 0; i < 3; i++)
        {
            GDESkillData Myskill = Myskills.Random();
            Myskills.Remove(Myskill);
            if (!SaveManager.IsUnlock(Myskill.Key, SaveManager.NowData.unlockList.SkillPreView))
                SaveManager.NowData.unlockList.SkillPreView.Add(Myskill.Key);

            // Builds a temporary skill on the dummy character of TempBattleTeam and offers a clone
            // of it.
            var temp = Skill.TempSkill(Myskill.Key, PlayData.TempBattleTeam.DummyChar, PlayData.TempBattleTeam);
            list.Add(temp.CloneSkill(false));
        }

        // The chosen button comes back through SkillAdd.
        SkillButton.SkillClickDel skillClickDel = SkillAdd;

        SelectSkillList.NewSelectSkillList(false, ScriptLocalization.System_Item.SkillAdd, list, skillClickDel);
    }
    /// <summary>
    /// Appends the chosen skill's KeyID, then rebuilds every icon under LucySkillAlign from the
    /// full LucySkills list.
    /// </summary>
    public void SkillAdd(SkillButton Mybutton)
    {
        PlayData.TSavedata.LucySkills.Add(Mybutton.Myskill.MySkill.KeyID);
        ChildClear.Clear(LucySkillAlign);
        foreach (var item in PlayData.TSavedata.LucySkills)
        {
            GameObject skill = Instantiate(SkillView);
            skill.transform.SetParent(LucySkillAlign);
            Misc.UIInit(skill);
            skill.GetComponent<SkillButtonMain>().Skillbutton.InputData(Skill.TempSkill(item, PlayData.BattleDummy, PlayData.TempBattleTeam));
        }
    }
    public void SlotUpgrade()
    {
        PlayData.Soul -= PlayData.SlotUpgradeNum[PlayData.TSavedata.SoulUpgrade.SkillSlot];
        PlayData.TSavedata.SoulUpgrade.SkillSlot += 1;
    }
    /// <summary>
    /// Plays the off animation and closes only windows active in the hierarchy, so windows hidden
    /// by Init are left alone.
    /// </summary>
    public void Close()
    {
        Ani.Play("CharStat_Off");

        foreach (var item in CWindows)
        {
            if (item.gameObject.activeInHierarchy)
            {
                item.Close();
            }
        }
        ToolTipWindow.ToolTipDestroy();
    }
    /// <summary>
    /// Must run before the screen is shown. It guarantees the windows exist, then resets the open
    /// state and scroll before filling data.
    /// </summary>
    public void Init()
    {
        InitCWindows();

        if (SaveManager.NowData.TutorialFlags[10])
        {
            TutorialSystem.TutorialFlag(11);
        }
        Ani.Play("CharStat_On");
        // Resets the view to the collapsed party at the top slot.
        PartyOpen = false;
        LayoutNum = 0;
        foreach (var item in CWindows)
        {
            item.gameObject.SetActive(false);
        }
        // All four windows are hidden first, then one is shown per entry of Battleallys. Three
        // allies therefore leave the fourth window hidden.
        for (int i = 0; i < PlayData.Battleallys.Count; i++)
        {
            CWindows[i].gameObject.SetActive(true);
            CWindows[i].Init(PlayData.Battleallys[i], this, i);
            CWindows[i].isOpended = false;
            // Normalized time 1 starts the clip at its end, so each window appears already in its
            // final pose without animating.
            CWindows[i].Ani.Play("CharInfo_Open_Close", 0, 1);
        }
        ChildClear.Clear(ArkArtAlign);
        // Null passive slots are skipped, so no empty icons are made.
        foreach (var item in PlayData.Passive)
        {
            if (item != null)
            {
                var icon = Instantiate(ArkItemViewObject, ArkArtAlign).GetComponent<ArkItemView>();
                icon.Init(item);
            }
        }
        ChildClear.Clear(LucySkillAlign);
        foreach (var item in PlayData.TSavedata.LucySkills)
        {
            GameObject skill = Instantiate(SkillView);
            skill.transform.SetParent(LucySkillAlign);
            Misc.UIInit(skill);
            skill.GetComponent<SkillButtonMain>().Skillbutton.InputData(Skill.TempSkill(item, PlayData.BattleDummy, PlayData.TempBattleTeam));
        }

    }
    /// <summary>
    /// Refreshes the ally windows and Lucy skills like Init. It does not hide unused windows, play
    /// the screen animation, touch tutorials or rebuild the passive icons.
    /// </summary>
    public void SkillUPdate()
    {
        for (int i = 0; i < PlayData.Battleallys.Count; i++)
        {
            CWindows[i].gameObject.SetActive(true);
            CWindows[i].Init(PlayData.Battleallys[i], this, i);
            CWindows[i].isOpended = false;
            CWindows[i].Ani.Play("CharInfo_Open_Close", 0, 1);
        }
        ChildClear.Clear(LucySkillAlign);
        foreach (var item in PlayData.TSavedata.LucySkills)
        {
            GameObject skill = Instantiate(SkillView);
            skill.transform.SetParent(LucySkillAlign);
            Misc.UIInit(skill);
            skill.GetComponent<SkillButtonMain>().Skillbutton.InputData(Skill.TempSkill(item, PlayData.BattleDummy, PlayData.TempBattleTeam));
        }
    }
    public override void OnDrop(PointerEventData eventData)
    {
    }
}
