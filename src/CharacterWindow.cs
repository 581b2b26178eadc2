/*
 * Shows one party member's details in the party screen, and each window shares a CharStatV3 with
 * its siblings in CharStat.CWindows. Init binds the window to an ally. It rebuilds the equipment
 * slots, the illustration and one skill button per skill, and routes each button's click to
 * ToBasicSkill. Update redraws HP, stats, resistances and success rates every frame, and colors
 * the next-level gains while LevelupOn is set. Upgrade spends Soul, calls LevelUp and then queues
 * skill-choice dialogs whose pick goes to SkillAdd, which re-runs Init. Update dereferences
 * AllyCharacter and CharStat, so Init has to bind them first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using GameDataEditor;
using System.Text;
using System.Linq;
using System;

public class CharacterWindow : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject SkillView;
    public GameObject Illust;
    public GameObject SkillAlign;
    public GameObject EquipAlign;

    public TextMeshProUGUI StatText;
    public TextMeshProUGUI ResistText;
    public TextMeshProUGUI SuccessText;
    public TextMeshProUGUI HP;
    public TextMeshProUGUI LV;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI PassiveName;

    public Image PassiveImage;
    public Image HPBar;
    public Text SoulStoneNum;
    public Button Mybutton;
    public Animator Ani;

    public BattleAlly AllyCharacter;
    /// <summary>
    /// Set by Open and cleared on every sibling window by Close; while true, Update turns
    /// scroll-wheel input into Upbutton/DownButton calls.
    /// </summary>
    public bool isOpended;
    public CharStatV3 CharStat;
    /// <summary>
    /// Index this window writes into the shared CharStat.LayoutNum when it is opened.
    /// </summary>
    public int MyNum;
    /// <summary>
    /// While true, Update shows each stat with the gain from one more level added and colored.
    /// </summary>
    public bool LevelupOn;
    public Button Levelupbutton;
    public BasicSkill BasicSkillView;
    public I2.Loc.LocalizationParamsManager ParamSkillNum;
    public I2.Loc.LocalizationParamsManager ParamPassiveName;
    public GameObject Highlight;

    void Start()
    {
        // Parameters are filled only when an ally is already bound; Open and SkillAdd refresh
        // SkillNum later.
        if (AllyCharacter != null)
        {
            ParamPassiveName.SetParameterValue("PassiveName", AllyCharacter.Info.PassiveName);
            ParamSkillNum.SetParameterValue("SkillNum", AllyCharacter.Skills.Count.ToString());
        }
    }

    /// <summary>
    /// Rounds to one decimal. A zero gain gives plain text, and any other gain gives the sum
    /// wrapped in Misc.InputColor. Per adds a percent sign in both cases. Example: (12.34, 0) gives
    /// "12.3%", and (10, 2.5, false) gives "12.5" colored with "BEBCFFFF".
    /// </summary>
    public string StatValue(float Stat, float LevelUPStat, bool Per = true)
    {
        string returncolor = string.Empty;
        if (LevelUPStat == 0f)
        {
            returncolor = Math.Round(Stat, 1).ToString();
            if (Per == true)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(returncolor);
                sb.Append("%");
                return sb.ToString();
            }
        }
        else
        {
            if (Per == true)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Math.Round(Stat + LevelUPStat, 1).ToString());
                sb.Append("%");
                returncolor = Misc.InputColor(sb.ToString(),"BEBCFFFF");
                return returncolor;
            }
            returncolor = Misc.InputColor(Math.Round(Stat + LevelUPStat, 1).ToString(), "BEBCFFFF");
        }
        return returncolor;
    }

    void Update()
    {
        // Same conditions Upgrade checks before spending: not in battle, no soul stone window
        // open, and enough Soul to pay UpgradeStoneNum.
        if (BattleSystem.instance == null && CharStat.SoulStoneObjectWIndow == null && AllyCharacter.Info.UpgradeStoneNum <= PlayData.Soul)
        {
            Levelupbutton.interactable = true;
        }
        else
        {
            Levelupbutton.interactable = false;
        }
        // Plain HP text is written first and replaced below when the level-up preview is on.
        HP.text = AllyCharacter.Info.Hp + "/" + AllyCharacter.GetStat.maxhp;

        Stat AddStat;
        // When LevelupOn is false, AddStat stays a fresh Stat, so every StatValue call below
        // receives that Stat's default fields as the gain.
        AddStat = new Stat();

        if (LevelupOn == true)
        {
            var BasicStat = AllyCharacter.Info.AllyLevelPlusStat(0);
            var nextstat = AllyCharacter.Info.AllyLevelPlusStat(1);
            // The per-stat gain of one more level is the difference of the two AllyLevelPlusStat
            // results. Example: maxhp 40 at offset 0 and 48 at offset 1 gives a gain of 8, so HP
            // reads "30/" plus a colored "48" when the current max is 40.
            AddStat = nextstat - BasicStat;
            StringBuilder sb = new StringBuilder();
            sb.Append(AllyCharacter.Info.Hp);
            sb.Append("/");
            StringBuilder sb1 = new StringBuilder();
            sb1.Append(sb);
            sb1.Append(Misc.InputColor((AllyCharacter.GetStat.maxhp + AddStat.maxhp).ToString(),"BEBCFFFF"));
            HP.text = sb1.ToString();
        }

        PassiveName.text = AllyCharacter.Info.PassiveName;
        StringBuilder statvalue = new StringBuilder();
        // Attack and reg are passed Per false and show no percent sign; the remaining rows are
        // percentages, and the append order fixes which row each value lands on.
        statvalue.Append(StatValue(AllyCharacter.GetStat.atk, AddStat.atk, false));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.reg, AddStat.reg, false));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.def, AddStat.def));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.hit, AddStat.hit));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.dod, AddStat.dod));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.cri, AddStat.cri));
        statvalue.Append("\n");
        statvalue.Append(StatValue(AllyCharacter.GetStat.DeadImmune, AddStat.DeadImmune));
        StatText.text = statvalue.ToString();

        StringBuilder resist = new StringBuilder();
        resist.Append(
            StatValue(AllyCharacter.GetStat.RES_DEBUFF, AddStat.RES_DEBUFF)
            );
        resist.Append("\n");
        resist.Append(
            StatValue(AllyCharacter.GetStat.RES_CC, AddStat.RES_CC)
            );
        resist.Append("\n");
        resist.Append(
            StatValue(AllyCharacter.GetStat.RES_DOT, AddStat.RES_DOT)
            );
        StringBuilder success = new StringBuilder();
        success.Append(
            StatValue(AllyCharacter.GetStat.HIT_DEBUFF, AddStat.HIT_DEBUFF)
            );
        success.Append("\n");
        success.Append(
            StatValue(AllyCharacter.GetStat.HIT_CC, AddStat.HIT_CC)
            );
        success.Append("\n");
        success.Append(
            StatValue(AllyCharacter.GetStat.HIT_DOT, AddStat.HIT_DOT)
            );

        ResistText.text = resist.ToString();
        SuccessText.text = success.ToString();
        Name.text = AllyCharacter.Info.Name;
        LV.text = "Lv " + AllyCharacter.Info.LV;


        SoulStoneNum.text = AllyCharacter.Info.UpgradeStoneNum.ToString();


        // The Misc.NumToPer result is divided by 100 before it is used as fillAmount.
        HPBar.fillAmount = Misc.NumToPer(AllyCharacter.GetStat.maxhp, AllyCharacter.Info.Hp) / 100f;
        // The passive icon shows full color from level 2 up, or at any level for Phoenix;
        // otherwise it is grayed.
        if (AllyCharacter.Info.LV >= 2 || AllyCharacter.Info.GetData.Key == GDEItemKeys.Character_Phoenix)
        {
            PassiveImage.color = Color.white;
        }
        else
        {
            PassiveImage.color = Color.gray;
        }

        // Scrolling up steps to the previous ally and scrolling down to the next, only while this
        // window is open.
        if (isOpended == true)
        {
            if (Input.GetAxis("Mouse ScrollWheel") > 0f)
            {
                Upbutton();
            }
            else if (Input.GetAxis("Mouse ScrollWheel") < 0f)
            {
                DownButton();
            }
        }

    }

    public void Open()
    {
        // Hidden on every call, even when the window is already open.
        Highlight.SetActive(false);
        if (!isOpended)
        {
            isOpended = true;

            // Publishes this window's index as the shared layout position and marks the party view
            // open, which also stops hover highlights in OnPointerEnter.
            CharStat.LayoutNum = MyNum;
            ParamSkillNum.SetParameterValue("SkillNum", AllyCharacter.Skills.Count.ToString());
            CharStat.PartyOpen = true;
            // Disables this window's own open button until Close re-enables it.
            Mybutton.enabled = false;
            if (SaveManager.NowData.TutorialFlags[11] == true)
            {
                TutorialSystem.TutorialFlag(18);
            }
        }
    }

    public void Close()
    {
        // Clears the open flag on every sibling window, not just this one, and resets the shared
        // layout position to 0.
        foreach (CharacterWindow iterWindow in CharStat.CWindows)
        {
            iterWindow.isOpended = false;
        }
        Mybutton.enabled = true;
        CharStat.LayoutNum = 0;
        CharStat.PartyOpen = false;
    }

    #region InventoryButton

    public void Upbutton()
    {

        // Wraps to the last ally. Example with 4 allies: 0 becomes -1 and then 3.
        CharStat.LayoutNum--;
        if (CharStat.LayoutNum < 0)
        {
            CharStat.LayoutNum = PlayData.Battleallys.Count - 1;
        }
    }

    public void DownButton()
    {

        // Wraps to the first ally. Example with 4 allies: 3 becomes 4 and then 0.
        CharStat.LayoutNum++;
        if (CharStat.LayoutNum > PlayData.Battleallys.Count - 1)
        {
            CharStat.LayoutNum = 0;
        }
    }
    #endregion


    public void Init()
    {
        // Rebuilds the window from its current bindings; SkillAdd and the copy-skill action on a
        // sibling window call this after changing skills.
        Init(AllyCharacter, CharStat, MyNum);
    }
    public void Init(BattleAlly CInfo, CharStatV3 ch, int num)
    {
        // Any running level-up preview is dropped on rebind.
        LevelupOn = false;
        MyNum = num;
        GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        this.CharStat = ch;
        this.AllyCharacter = CInfo;

        // Battle skills are regenerated from Info with the temporary team, so edits to Info.Skills
        // show up only after Init runs.
        AllyCharacter.Skills = Skill.CharToSkills(AllyCharacter, PlayData.TempBattleTeam);

        var InvenView = GetComponent<CharEquipInven>();
        // Slots are cleared before CreateInven so repeated Init calls do not stack equipment
        // slots.
        InvenView.SlotClear();
        InvenView.Info = CInfo.Info;
        InvenView.CreateInven(AllyCharacter.Info.Equip);

        InvenView.Equip = true;
        // Item viewing in the equipment inventory is enabled only while a battle is running.
        if (BattleSystem.instance != null)
        {
            InvenView.ItemView = true;
        }
        else
        {
            InvenView.ItemView = false;
        }

        InvenView.ItemUpdateFromInven();
        // Old illustration and skill buttons are destroyed before new ones are instantiated,
        // keeping Init repeatable.
        ChildClear.Clear(Illust.transform);
        var CreatedIllust = Instantiate(CInfo.Info.GetData.BattleChar, Illust.transform);
        CreatedIllust.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        CreatedIllust.transform.localScale = new Vector3(1f, 1f, 1f);
        ChildClear.Clear(SkillAlign.transform);
        foreach (var iter in AllyCharacter.Skills)
        {
            var Createdskill = Instantiate(SkillView, SkillAlign.transform);
            Createdskill.GetComponent<SkillButtonMain>().Skillbutton.CharStatView = true;
            Createdskill.GetComponent<SkillButtonMain>().Skillbutton.InputData(iter);
            // Clicking any listed skill opens the skill-action menu built by ToBasicSkill.
            Createdskill.GetComponent<SkillButtonMain>().Skillbutton.ClickDelegate = ToBasicSkill;
        }
        // Without a passive icon the previous sprite is left in place.
        if (CInfo.Info.GetData.PassiveIcon != null)
        {
            PassiveImage.sprite = Misc.CreatSprite(CInfo.Info.GetData.PassiveIcon);
        }
            


        BasicSkillView.SkillInput(
        CInfo.Info.BasicSkill, CInfo, PlayData.TempBattleTeam);
    }
    public void ToBasicSkill(SkillButton Mybutton)
    {
        // The skill-action menu is unavailable during battle.
        if (BattleSystem.instance != null)
        {
            return;
        }
        // Popup at the clicked button; options are added in order: set as basic, copy to each
        // other ally for public skills, forget, cancel.
        var BS = UIManager.InstantiateActive(CharStat.SelectButton);
        BS.transform.position = Mybutton.transform.position;
        List<ButtonData> b = new List<ButtonData>();
        ButtonData BasicSkillChange = new ButtonData
        {
            call = () =>
            {
                // Removes only the first entry in the owner's Info.Skills whose KeyID or Key
                // matches the clicked skill's KeyID.
                for (int i = 0; i < Mybutton.CharData.Info.Skills.Count; i++)
                {
                    if (Mybutton.CharData.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID ||
                        Mybutton.CharData.Info.Skills[i].Key == Mybutton.Myskill.MySkill.KeyID)
                    {
                        Mybutton.CharData.Info.Skills.RemoveAt(i);
                        break;
                    }
                }

                Mybutton.MainAni.Play("SkillButton_Waste");
                // The previous basic skill goes back into the skill list with its own button wired
                // to ToBasicSkill, so it can be swapped again.
                if (AllyCharacter.Info.BasicSkill != null)
                {
                    AllyCharacter.Info.Skills.Add(AllyCharacter.Info.BasicSkill);
                    var skillview = Instantiate(SkillView);
                    skillview.transform.SetParent(SkillAlign.transform);
                    Misc.UIInit(skillview);
                    skillview.GetComponent<SkillButtonMain>().Skillbutton.CharStatView = true;
                    skillview.GetComponent<SkillButtonMain>().Skillbutton.InputData(Skill.TempSkill(AllyCharacter.BasicSkill.MySkill.KeyID, AllyCharacter, PlayData.TempBattleTeam));
                    skillview.GetComponent<SkillButtonMain>().Skillbutton.ClickDelegate = ToBasicSkill;
                }
                // The clicked skill becomes the basic skill; the battle-side BasicSkill and its
                // view are rebuilt from it.
                AllyCharacter.Info.BasicSkill = Mybutton.Myskill.MySkill;
                AllyCharacter.BasicSkill = Skill.TempSkill(AllyCharacter.Info.BasicSkill.KeyID, AllyCharacter, PlayData.TempBattleTeam);
                BasicSkillView.SkillInput(AllyCharacter.Info.BasicSkill, AllyCharacter, PlayData.TempBattleTeam);


            }
        };
        // The option stays listed but disabled, with an explanatory tooltip.
        if (Mybutton.Myskill.MySkill.NoBasicSkill == true)
        {
            BasicSkillChange.interact = false;
            BasicSkillChange.ToolTipstring = I2.Loc.ScriptLocalization.Battle_Keyword.NoBasicSkill_Desc;
        }
        BasicSkillChange.Text = I2.Loc.ScriptLocalization.UI_CharInfo.ToBasic;
        // Phoenix and Mement never get the set-as-basic option.
        if (AllyCharacter.Info.KeyData != GDEItemKeys.Character_Phoenix && AllyCharacter.Info.KeyData != GDEItemKeys.Character_Mement)
            b.Add(BasicSkillChange);
        if (Mybutton.Myskill.MySkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
        {
            foreach(var iter in PlayData.Battleallys)
            {
                // Info references are compared, so only the owner of the clicked skill is skipped.
                if(iter.Info != AllyCharacter.Info)
                {
                    ButtonData CopySkillForOther = new ButtonData();
                    CopySkillForOther.Text = string.Format(I2.Loc.ScriptLocalization.UI_CharInfo.Assign, iter.Info.Name);
                    // Each lambda captures its own loop ally (per-iteration foreach variable), so
                    // every button targets the ally named on it.
                    CopySkillForOther.call =() => {
                        // Adds a fresh GDESkillData to the target, removes the first match from
                        // the owner, then re-inits only the target's window so its buttons show
                        // the new skill.
                        iter.Info.Skills.Add(new GDESkillData(Mybutton.Myskill.MySkill.KeyID));
                        for (int i = 0; i < Mybutton.CharData.Info.Skills.Count; i++)
                        {
                            if (Mybutton.CharData.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID ||
                                Mybutton.CharData.Info.Skills[i].Key == Mybutton.Myskill.MySkill.KeyID)
                            {
                                Mybutton.CharData.Info.Skills.RemoveAt(i);
                                break;
                            }
                        }
                        Mybutton.MainAni.Play("SkillButton_Waste");
                        foreach(var inneriter in CharStat.CWindows)
                        {
                            if(inneriter.AllyCharacter.Info == iter.Info)
                            {
                                inneriter.Init();
                                break;
                            }
                        }
                    };
                    // Copying away is disabled at five or fewer skills, so the owner keeps at
                    // least five. Example: 6 skills allows it and leaves 5, while 5 blocks it. The
                    // count is taken when the menu is built.
                    if (Mybutton.CharData.Info.Skills.Count <= 5)
                    {
                        CopySkillForOther.interact = false;
                        CopySkillForOther.ToolTipstring = I2.Loc.ScriptLocalization.UI_CharInfo.CantSkillChange;
                    }
                    b.Add(CopySkillForOther);
                }
            }
        }

        ButtonData forget = new ButtonData
        {
            Text = I2.Loc.ScriptLocalization.UI_CharInfo.ForgetSkill,
            call = () =>
            {
                for (int i = 0; i < Mybutton.CharData.Info.Skills.Count; i++)
                {
                    if (Mybutton.CharData.Info.Skills[i].KeyID == Mybutton.Myskill.MySkill.KeyID ||
                        Mybutton.CharData.Info.Skills[i].Key == Mybutton.Myskill.MySkill.KeyID)
                    {
                        Mybutton.CharData.Info.Skills.RemoveAt(i);
                        break;
                    }
                }
                Mybutton.MainAni.Play("SkillButton_Waste");
            }
        };
        // Same five-skill floor as the copy option.
        if (Mybutton.CharData.Info.Skills.Count <= 5)
        {
            forget.interact = false;
            forget.ToolTipstring = I2.Loc.ScriptLocalization.UI_CharInfo.CantSkillChange;
        }
        b.Add(forget);
        ButtonData Cancel = new ButtonData
        {
            Text = I2.Loc.ScriptLocalization.UI.Cancel
        };
        b.Add(Cancel);
        BS.GetComponent<SelectButtons>().Init(b);
    }
    public List<Skill> GetRandomSkill()
    {
        List<Skill> returnSkill = new List<Skill>();
        // Draws three distinct skills by removing each pick from the candidate list, so the list
        // must hold at least three entries; each pick is also recorded once in SkillPreView.
        var SkillList = PlayData.GetCharacterSkillNoOverLap(AllyCharacter.Info);
        for (int i = 0; i < 3; i++)
        {
            var rand = SkillList.Random();
            SkillList.Remove(rand);
            returnSkill.Add(Skill.TempSkill(rand.Key, (AllyCharacter), PlayData.TempBattleTeam).CloneSkill());
            if(!SaveManager.IsUnlock(rand.Key, SaveManager.NowData.unlockList.SkillPreView))
            {
                SaveManager.NowData.unlockList.SkillPreView.Add(rand.Key);
            }
        }
        return returnSkill;
    }

    public void Upgrade(bool free = false)
    {
        // A free upgrade skips the Soul check but not the battle and soul-stone-window checks.
        if (free == true || AllyCharacter.Info.UpgradeStoneNum <= PlayData.Soul)
        {
            if (BattleSystem.instance == null && CharStat.SoulStoneObjectWIndow == null)
            {
                if (free != true)
                    PlayData.Soul -= AllyCharacter.Info.UpgradeStoneNum;
                // InputSoul grows by the cost even when the upgrade is free and no Soul is
                // deducted.
                AllyCharacter.Info.InputSoul += AllyCharacter.Info.UpgradeStoneNum;
                List<Skill> ss = new List<Skill>();
                // The skill picked in any queued dialog is passed to SkillAdd.
                SkillButton.SkillClickDel Add = new SkillButton.SkillClickDel(SkillAdd);
                // Outside Hell difficulty, the level-1 upgrade first offers the character's
                // FirstSkills, each registered in SkillPreView; at other levels, or in Hell, a
                // random draw is offered instead.
                if (AllyCharacter.Info.LV == 1 && SaveManager.NowData.GameOptions.Difficulty != (int)Difficulty.Hell)
                {
                    foreach(var iter in AllyCharacter.Info.GetData.FirstSkills)
                    {
                        if(!SaveManager.IsUnlock(iter.Key, SaveManager.NowData.unlockList.SkillPreView))
                        {
                            SaveManager.NowData.unlockList.SkillPreView.Add(iter.Key);
                        }
                        ss.Add(Skill.TempSkill(iter.Key, AllyCharacter, PlayData.TempBattleTeam).CloneSkill());
                    }
                    // LevelUp runs before the level check below, so an ally that was level 1 is
                    // now 2 and gets a second random dialog. Example: level 1 outside Hell gives a
                    // FirstSkills dialog plus a random one, and level 2 to 3 gives a single random
                    // dialog.
                    LevelUp();
                    FieldSystem.DelayInput( BattleSystem.I_OtherSkillSelect(ss, Add, I2.Loc.ScriptLocalization.System_Item.SkillAdd, false, true));
                    if(AllyCharacter.Info.LV == 2)
                    {
                        FieldSystem.DelayInput(BattleSystem.I_OtherSkillSelect(GetRandomSkill(), Add, I2.Loc.ScriptLocalization.System_Item.SkillAdd, false, true));
                    }
                    if(AllyCharacter.Info.Passive != null)
                    {
                        // Passives implementing IP_LevelUp are notified after the dialogs are
                        // queued.
                        var ip = AllyCharacter.Info.Passive as IP_LevelUp;
                        if (ip != null)
                            ip.LevelUp();
                    }
                }
                else
                {
                    LevelUp();
                    FieldSystem.DelayInput( BattleSystem.I_OtherSkillSelect(GetRandomSkill(), Add, I2.Loc.ScriptLocalization.System_Item.SkillAdd, false, true));
                    if (AllyCharacter.Info.LV == 2)
                    {
                        FieldSystem.DelayInput( BattleSystem.I_OtherSkillSelect(GetRandomSkill(), Add, I2.Loc.ScriptLocalization.System_Item.SkillAdd, false, true));
                    }
                    if (AllyCharacter.Info.Passive != null)
                    {
                        var ip = AllyCharacter.Info.Passive as IP_LevelUp;
                        if (ip != null)
                            ip.LevelUp();
                    }
                }

            }
        }
    }

    public void LevelUp()
    {
        // Max HP is captured before the level changes so the increase can be healed. Example: 40
        // rising to 46 heals 6.
        var beforeStat = AllyCharacter.Info.get_stat.maxhp;
        // Leaving level 1 shows the passive-unlock UI, except for Phoenix and Mement.
        if (AllyCharacter.Info.LV == 1
            && AllyCharacter.Info.GetData.Key != GDEItemKeys.Character_Phoenix
            && AllyCharacter.Info.GetData.Key != GDEItemKeys.Character_Mement)
        {
            
            var UI = UIManager.InstantiateActive(UIManager.inst.PassiveUnlockUI).GetComponent<PassiveUnlock>();
            UI.Init(AllyCharacter.Info);
            UI.DisableBack = true;
        }
        AllyCharacter.Info.LV++;
        // Stats are recomputed right after the level change so get_stat reflects the new level.
        AllyCharacter.Info.ForceGetStat();
        if (AllyCharacter.Info.get_stat.maxhp > beforeStat)
        {
            AllyCharacter.Info.HealHP(AllyCharacter.Info.get_stat.maxhp - beforeStat, false);
        }
        // When the OldRule passive item is held, the ally is also healed by a quarter of the new
        // max HP.
        if (PlayData.Passive.Find(passive =>
        passive.itemkey == GDEItemKeys.Item_Passive_OldRule
        ) != null)
        {
            AllyCharacter.Info.HealHP(AllyCharacter.Info.get_stat.maxhp / 4, true);
        }
    }
    public void SkillAdd(SkillButton Mybutton)
    {
        // Applies the chosen skill through UseSoulStone, then re-runs Init so the skill buttons
        // and count match the new list.
        AllyCharacter.Info.UseSoulStone(Mybutton.Myskill);
        Init();
        ParamSkillNum.SetParameterValue("SkillNum", AllyCharacter.Skills.Count.ToString());
        TutorialSystem.TutorialFlag(12);
    }
    public void LevelUPEnter()
    {
        // Turns on the next-level stat preview that Update draws.
        LevelupOn = true;
    }
    public void LevelUpExit()
    {
        LevelupOn = false;
    }

    public void OnDrop(PointerEventData eventData)
    {
        UI.Drop(this.gameObject);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Hover highlighting is suppressed while a party window is open.
        if (!CharStat.PartyOpen)
        {
            Highlight.SetActive(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Highlight.SetActive(false);
    }
}
