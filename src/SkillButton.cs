/*
 * Runs one hand-card button for a Skill. InputData binds the skill, picks the frame sprites and
 * the owner's face, then calls Update. Each frame, Update works out whether the skill can be
 * clicked from team AP, stun, NotAvailable and each extension's terms. It also sets the Animator
 * flags, drops destroyed extensions and keeps a row of caution icons in step with the owner's
 * buffs. Pointer enter and exit show and undo tooltips, AP crystal previews and cast-target views.
 * Click hands the button to ClickDelegate when one is set, and otherwise steers BattleSystem
 * target selection; every discard path ends in _Waste, which runs at most once per button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using GameDataEditor;
using TMPro;
using DarkTonic.MasterAudio;

public class SkillButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
{
    /// <summary>
    /// Callback type for ClickDelegate; when one is assigned, Click passes this button to it and
    /// skips the battle targeting path.
    /// </summary>
    public delegate void SkillClickDel(SkillButton Mybutton);
    public delegate System.Collections.IEnumerator SkillClickDel_Ienum(SkillButton Mybutton);

    /// <summary>
    /// Caution icons created under SkillBuffCaution. Each entry points either at a master's Buff
    /// through MyBuff or at an extension through SkillEx, and FindSkillBuffIcon and
    /// FindSkilBuffIcon search these fields so an icon is never added twice.
    /// </summary>
    public List<BuffObject> SkillBuffList = new List<BuffObject>();
    public Skill Myskill;
    /// <summary>
    /// Character whose face was last drawn; InputData compares it with the new skill's Master so
    /// the portrait is rebuilt only when the owner changes.
    /// </summary>
    BattleChar _BeforeChardata;
    public BattleChar CharData;

    public Transform Face;
    public TextMeshProUGUI Name;
    public TextMeshProUGUI MP;

    public UnityEngine.UI.Text AutoDelete;

    public Animator MainAni;
    public bool dummy;
    bool _Manaview = true;
    /// <summary>
    /// Turning the view off also hides MpIconObject; setting it back to true does not show the
    /// object again.
    /// </summary>
    public bool ManaView { get { return _Manaview; } set { _Manaview = value; if (!value) MpIconObject.SetActive(false); } }

    /// <summary>
    /// InputData sets this to Skill, and OnPointerEnter acts only in that case.
    /// </summary>
    ActStat Stat;
    public bool isBattleMainSkills;


    public SkillButton()
    {

    }

    /// <summary>
    /// Copy of CanWaste taken at the start of InputData, before InputData sets CanWaste back to
    /// true.
    /// </summary>
    public bool BeforeWaste;
    public bool CanWaste;
    public GameObject WasteButton;

    /// <summary>
    /// Recomputed by Update: it starts true and is cleared by a failing extension term, too little
    /// team AP, a stunned master or NotAvailable.
    /// </summary>
    public bool interactable;
    /// <summary>
    /// Set by ClickWaste so _Waste treats the discard as the player's own, which spends a discard
    /// and may draw a card; _Waste clears it again.
    /// </summary>
    public bool BClickWaste;
    public UnityEngine.Animator Ani;
    public UnityEngine.Animator MPAni;

    public Transform TargetPos;

    public UnityEngine.UI.Image SEImage;
    UnityEngine.UI.Image CharFace;
    public UnityEngine.UI.Image Window;
    public UnityEngine.UI.Image WindowFace;
    public UnityEngine.UI.Image FaceLine;

    public UnityEngine.UI.Image SkillImage;

    public Transform SEPos;

    public CanvasGroup imagefade;

    public Sprite btn_public;
    public Sprite btn_public_line;
    public Sprite btn_defult;
    public Sprite btn_defult_line;
    public Sprite btn_Rare;
    public Sprite btn_Rare_line;

    public Delegate ClickEvent;

    enum ActStat
    {
        Skill, Wait, Help, Rest
    }

    public SkillButtonMain MainButton;

    public Animator TrashAni;

    public GameObject BattleUseGlow;

    public void SkillToolTip()
    {

    }

    public void ChangeOver()
    {
        TrashAni.SetBool("Over", true);
    }

    public void ChangeExit()
    {
        TrashAni.SetBool("Over", false);
    }

    public Transform SkillBuffCaution;

    public UnityEngine.UI.Image MPIcon;
    public Sprite OriginMP;
    public Sprite QuickMP;

    public GameObject Counting;
    public TextMeshProUGUI CountingText;

    public CastingSkill castskill;
    /// <summary>
    /// When true, the button stays lit and Click ignores it.
    /// </summary>
    public bool IsNowCasting;
    /// <summary>
    /// Skill counting plus the ally team's TurnActionNum at bind time; for example Counting 2 with
    /// TurnActionNum 5 gives 7.
    /// </summary>
    public int CountingLeft;

    /// <summary>
    /// True on the character-stat screen. There, Update drives the trash animation from the skill
    /// category, and ClickWaste behaves as a plain Click.
    /// </summary>
    public bool CharStatView;

    public GameObject OneTimeUseeffect;
    public GameObject MpIconObject;

    public SkillClickDel_Ienum ClickDelegate_Ienum;
    public SkillClickDel ClickDelegate;

    /// <summary>
    /// Returns at once when no skill is bound, and stops after the trash and MP display when no
    /// battle is running, so interactable stays true outside battle. InputData calls this directly
    /// as well, so the state is current before the first frame.
    /// </summary>
    public void Update()
    {
        if (Myskill == null)
            return;

        // NotCount skills show the quick MP sprite instead of the normal one.
        if (Myskill.NotCount)
            MPIcon.sprite = QuickMP;
        else
            MPIcon.sprite = OriginMP;

        interactable = true;

        int Apnum = Myskill.AP;
        MP.text = Apnum.ToString();

        if (CharStatView)
        {
            TrashAni.Play("TrashButton_On");
            if (Myskill.MySkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
                TrashAni.SetBool("Trash", true);
            else
                TrashAni.SetBool("Trash", false);
        }

        if (BattleSystem.instance == null)
            return;

        // CanWaste is reset each frame and then narrowed by the checks further down.
        CanWaste = true;
        // Each extension may add its particle effect and may veto the click through Terms or
        // ButtonSelectTerms.
        foreach (var temp in Myskill.AllExtendeds)
        {
            if (temp.SkillParticleObject != null)
            {
                temp.SkillParticleAdd();
            }
            if (!temp.Terms() || !temp.ButtonSelectTerms())
                interactable = false;
        }

        // For example, a team AP of 2 against a cost of 3 leaves the button unclickable.
        if (Myskill.Master.MyTeam.AP < Apnum || Myskill.Master.GetStat.Stun)
            interactable = false;

        if (Myskill.NotAvailable)
            interactable = false;

        if (gameObject.activeSelf)
        {
            if (IsNowCasting)
                Ani.SetBool("On", true);
            else
            {
                if (BattleSystem.instance.SelectedSkill == Myskill)
                {
                    MainAni.SetBool("Selected", true);
                }
                else if (BattleSystem.instance.SelectedSkill == null)
                {
                    MainAni.SetBool("Selected", false);
                    if (interactable)
                        Ani.SetBool("On", true);
                }
                else if (BattleSystem.instance.SelectedSkill != null && BattleSystem.instance.SelectedSkill != Myskill)
                    Ani.SetBool("On", false);
            }
        }

        // If the skill is still in its own team's hand and its Master has died, Except is called
        // on it.
        if (BattleSystem.instance != null && Myskill.MyTeam.Skills.Find(delegate (Skill skill)
        {
            return skill == Myskill;
        }) != null && Myskill.Master != null && Myskill.Master.IsDead)
            Myskill.Except();

        // This second pass overwrites the On flag set above. A casting or clickable button is lit
        // and any other is dimmed, while the Selected flag from the block above is kept.
        if (gameObject.activeSelf)
        {
            if (!IsNowCasting && !interactable)
                Ani.SetBool("On", false);
            else
                Ani.SetBool("On", true);
        }

        if (castskill != null)
        {
            if (castskill.CastSpeed > 0)
            {
                CountingText.text = castskill.CastSpeed.ToString();
                Counting.gameObject.SetActive(true);
            }
        }

        // Discarding is blocked for NotChuck and basic skills, and when the team has no discards
        // left.
        if (Myskill.NotChuck || Myskill.MyTeam.DiscardCount <= 0 || Myskill.BasicSkill)
            CanWaste = false;

        if (Myskill.IsWaste || Myskill.isExcept || Myskill.Master.GetStat.Stun)
            TrashAni.SetBool("Trash", false);
        else
            TrashAni.SetBool("Trash", true);

        foreach (var temp in Myskill.AllExtendeds)
            temp.FixedUpdate();

        // The index steps back after each RemoveAt so the element that moves into slot i is still
        // checked; for example, removing index 1 of three moves the old index 2 into 1, which is
        // checked next.
        for (int i = 0; i < Myskill.AllExtendeds.Count; i++)
        {
            if (Myskill.AllExtendeds[i].isDestroy)
            {
                Myskill.AllExtendeds.RemoveAt(i);
                i--;
            }
        }

        // Caution icons are built only while not casting; a casting button refreshes its counter
        // text instead.
        if (!IsNowCasting)
        {
            foreach (var temp in Myskill.Master.Buffs)
            {
                // The buff needs an icon script with a buff and data, must not be hidden, must ask
                // for skill caution, must not already be shown, and must apply to this skill;
                // basic skills get no caution icons.
                if (temp.BuffIconScript != null && temp.BuffIconScript.MyBuff != null && temp.BuffData != null &&
                    !temp.IsHide && temp.SkillCautionView && !FindSkillBuffIcon(temp) && temp.UseSkillBuff(Myskill) &&
                    !Myskill.BasicSkill)
                {
                    SkillBuffList.Add(Instantiate(temp.BuffIcon, SkillBuffCaution).GetComponent<BuffObject>());
                    SkillBuffList[SkillBuffList.Count - 1].MyBuff = temp.BuffIconScript.MyBuff;
                    // The trash button is realigned after the icon row grows, unless the
                    // grandparent is tagged SkillWindow.
                    if (transform.parent.parent.tag != "SkillWindow")
                        TrashAni.Play("TrashButton_AlignButton");
                }
            }
            foreach (var temp in Myskill.AllExtendeds)
            {
                if (temp.Data != null && temp.Data.IsIcon != null && !FindSkilBuffIcon(temp))
                {
                    // An extension that declares an icon gets a generic BuffIcon prefab from game
                    // data, kept on the extension and listed in SkillBuffList.
                    temp.BuffIcon = Instantiate(new GDEGameobjectDatasData(GDEItemKeys.GameobjectDatas_GUI_BuffIcon).Gameobject, SkillBuffCaution);
                    SkillBuffList.Add(temp.BuffIcon.GetComponent<BuffObject>());
                    SkillBuffList[SkillBuffList.Count - 1].SkillExtendedIcon(temp);
                    if (transform.parent.parent.tag != "SkillWindow")
                        TrashAni.Play("TrashButton_AlignButton");
                }
            }

            // Buff icons whose buff has lost its BuffIcon are destroyed and removed; extension
            // icons have no MyBuff and are kept.
            for (int i = 0; i < SkillBuffList.Count; i++)
            {
                
                if (SkillBuffList[i].MyBuff != null && SkillBuffList[i].MyBuff.BuffIcon == null)
                {
                    Destroy(SkillBuffList[i].gameObject);
                    SkillBuffList.RemoveAt(i);
                    i--;
                }
            }
        }
        else
        {
            CountingText.text = castskill.CastSpeed.ToString();
        }
    }

    public bool FindSkillBuffIcon(Buff buff)
    {
        foreach (var temp in SkillBuffList)
        {
            if (buff == temp.MyBuff)
                return true;
        }
        return false;
    }

    public bool FindSkilBuffIcon(Skill_Extended ex)
    {
        foreach (var temp in SkillBuffList)
        {
            if (ex == temp.SkillEx)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Binds a skill to this button and lays it out. Passing Cast shows the skill as casting, with
    /// a counter. The skill gets a back reference through MyButton.
    /// </summary>
    public void InputData(Skill skill, CastingSkill Cast = null)
    {
        skill.MyButton = this;
        BClickWaste = false;
        BeforeWaste = CanWaste;
        Myskill = skill;
        Name.text = skill.MySkill.Name;
        Name.color = Color.white;

        if (skill.Image_Button != null)
        {
            SkillImage.sprite = skill.Image_Button;
        }

        CanWaste = true;
        if (Cast != null)
        {
            IsNowCasting = true;
            skill.IsNowCasting = true;

            castskill = Cast;
            // The counter is shown when the skill has counting or the cast has a positive speed.
            if (skill.Counting > 0 || castskill.CastSpeed > 0)
            {
                CountingLeft = skill.Counting + BattleSystem.instance.AllyTeam.TurnActionNum;
                Counting.gameObject.SetActive(true);
            }
        }

        BattleUseGlow.SetActive(false);

        // Outside battle, or on the stat screen, the image fade follows the parent canvas groups.
        // In battle, a skill that sits in the ally hand lights BattleUseGlow.
        if (BattleSystem.instance == null || CharStatView)
            imagefade.ignoreParentGroups = false;
        else
        {
            if (BattleSystem.instance.AllyTeam.Skills.Find(s => s == Myskill) != null)
            {
                BattleUseGlow.SetActive(true);
            }
        }
        // With no cached extension image, the last extension that has a sprite sets it, and the
        // result is stored on the skill.
        if (skill.SkillExtendedImage == null)
        {
            foreach (var temp in skill.AllExtendeds)
            {
                if (temp.SpriteImage != null)
                    skill.SkillExtendedImage = temp.SpriteImage;
            }
        }

        if (skill.SkillExtendedImage != null)
        {
            SEImage.sprite = skill.SkillExtendedImage;
            SEImage.SetNativeSize();
            SEImage.gameObject.SetActive(true);
            SEImage.GetComponent<Animator>().SetBool("On", true);
        }

        // The auto-delete badge appears only for values of 1 or more.
        if (skill.AutoDelete >= 1)
        {
            AutoDelete.text = skill.AutoDelete.ToString();
            AutoDelete.transform.parent.gameObject.SetActive(true);
        }
        else
            AutoDelete.transform.parent.gameObject.SetActive(false);


        CharData = skill.Master;

        if (_BeforeChardata == null || _BeforeChardata != CharData)
            ChangeFace();

        _BeforeChardata = CharData;

        Stat = ActStat.Skill;

        // Category picks the public or default frame, and Rare is checked last, so a rare skill's
        // frame overrides either. Other categories keep the current sprites.
        if (skill.MySkill.Category.Key == GDEItemKeys.SkillCategory_PublicSkill)
        {
            Window.sprite = btn_public;
            FaceLine.sprite = btn_public_line;
        }

        if (skill.MySkill.Category.Key == GDEItemKeys.SkillCategory_DefultSkill)
        {
            Window.sprite = btn_defult;
            FaceLine.sprite = btn_defult_line;
        }
        if(skill.MySkill.Rare)
        {
            Window.sprite = btn_Rare;
            FaceLine.sprite = btn_Rare_line;
        }

        // Running Update here brings interactable and the icons up to date before the On flag
        // below is set.
        Update();

        if (gameObject.activeSelf)
        {
            if (!IsNowCasting && !interactable)
                Ani.SetBool("On", false);
            else
                Ani.SetBool("On", true);
        }

        // Outside battle, the child Canvas components are destroyed, so those children render as
        // part of the enclosing canvas.
        if (BattleSystem.instance == null)
        {
            var Canvases = GetComponentsInChildren<Canvas>();
            foreach (var temp in Canvases)
                Destroy(temp);
        }
    }

    /// <summary>
    /// Clears Face and rebuilds the portrait. The Lucy category loads a fixed face from Resources,
    /// and the battle's dummy character gets no face. Enemies use EnemyFace, and allies use
    /// FaceOriginChar when their data exists. dummy marks the Lucy and dummy-character cases, and
    /// OnPointerExit uses it to skip the ally window trigger.
    /// </summary>
    public void ChangeFace()
    {
        dummy = false;

        ChildClear.Clear(Face.transform);
        if (Myskill.MySkill.Category.Key == GDEItemKeys.SkillCategory_LucySkill)
        {
            CharFace = (Instantiate(Resources.Load("CharImagePrefebs/Face/Face_Lucy"), Face) as GameObject).GetComponent<Image>();
            CharFace.transform.localPosition = Vector3.zero;
            dummy = true;
        }
        else if (BattleSystem.instance != null && Myskill.Master == BattleSystem.instance.DummyChar)
        {
            dummy = true;
        }
        else if (Myskill.Master.Info.Ally == false)
        {
            CharFace = Instantiate(Myskill.Master.Info.EnemyFace, Face).GetComponent<Image>();
            CharFace.transform.localPosition = Vector3.zero;
        }
        else
        {
            if (Myskill.Master.Info.GetData != null)
            {
                CharFace = Instantiate(Myskill.Master.Info.GetData.FaceOriginChar, Face).GetComponent<Image>();
                CharFace.transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Blanks the texts, resets the scale and clears interactable and CharData.
    /// </summary>
    public void init()
    {
        transform.localScale = new Vector3(1, 1, 1);
        Name.text = string.Empty;
        if (MP != null)
            MP.text = string.Empty;
        interactable = false;
        CharData = null;
    }

    public void OnPointerEnter()
    {
        // In battle, a skill whose Master has no BattleInfo gets only the tooltip.
        if (BattleSystem.instance != null && Myskill.Master.BattleInfo == null)
        {
            ToolTipWindow.SkillToolTip(transform, Myskill, CharData);
            return;
        }
        ToolTipWindow.SkillToolTip(transform, Myskill, CharData);
        switch (Stat)
        {
            case ActStat.Skill:
                {
                    // Highlights the owning ally's window, except for the dummy character and the
                    // Lucy ally.
                    if (BattleSystem.instance != null && CharData !=  null && Myskill.Master != BattleSystem.instance.DummyChar && Myskill.Master != BattleSystem.instance.AllyTeam.LucyAlly && CharData is BattleAlly)
                    {
                        (CharData as BattleAlly).WindowAni.SetTrigger("Selected");
                    }
                    // While the selected skill is choosing another skill as its target, the hover
                    // moves the single-target marker onto this button. If an extension of the
                    // selected skill excludes this one, the rest of the hover is skipped.
                    if (BattleSystem.instance != null && !Myskill.BasicSkill && BattleSystem.instance.TargetSelecting && BattleSystem.instance.SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_skill && TargetSelects.OneSelect != null)
                    {
                        foreach (var temp in BattleSystem.instance.SelectedSkill.AllExtendeds)
                            if (temp.SkillTargetSelectExcept(Myskill))
                                return;
                        TargetSelects.OneSelect.NewPos(TargetPos.position, true, this);
                    }
                    // Marks the crystals this skill would spend, counting down from the team's
                    // current AP; for example, team AP 5 and cost 2 flag APGroup children 4 and 3.
                    if (interactable && Myskill.AP >= 1 && BattleSystem.instance != null && !BattleSystem.instance.TargetSelecting)
                    {
                        for (int i = Myskill.MyTeam.AP; i > Myskill.MyTeam.AP - Myskill.AP; i--)        //소모되는 마나 결정 정이템때매 바로 받아옴
                        {
                            BattleSystem.instance.ActWindow.APGroup.transform.GetChild(i - 1).GetComponent<Animator>().SetBool("Using", true);
                        }
                    }

                    // Hovering a casting skill shows its targets. If the caster is an enemy, every
                    // other enemy is faded to alpha 0.33.
                    if (BattleSystem.instance != null && castskill != null)
                    {
                        if (BattleSystem.instance.ActWindow.On)
                            Myskill.Master.TargetLook();
                        BattleSystem.instance.CastTargetView(castskill);
                        if (!castskill.Usestate.Info.Ally)
                        {
                            foreach (var temp in BattleSystem.instance.EnemyList)
                            {
                                if (temp != castskill.Usestate)
                                    temp.UI.CharImage.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.33f);
                            }
                        }
                    }
                    if (BattleSystem.instance != null && Myskill.Counting >= 1 && castskill == null && !BattleSystem.instance.TargetSelecting && BattleSystem.instance.ActWindow.On)
                        BattleSystem.instance.ActWindow.CountSkillPointEnter(Myskill);
                    break;
                }
        }
    }

    /// <summary>
    /// Undoes the hover effects. Crystal flags are cleared only when no target selection is under
    /// way, so a selection preview stays visible, and the tooltip is removed in every case.
    /// </summary>
    public void OnPointerExit()
    {
        if (BattleSystem.instance != null)
        {
            if(!dummy && CharData is BattleAlly)
            {
                (CharData as BattleAlly).WindowAni.SetTrigger("Deselected");
            }
            if (castskill != null)
            {
                // Clears the target markers, calls TargetLook on the first ally and restores every
                // enemy to full alpha.
                TargetSelects.Clear();
                BattleSystem.instance.AllyList[0].TargetLook();
                foreach (var temp in BattleSystem.instance.EnemyList)
                    temp.UI.CharImage.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            if (!BattleSystem.instance.TargetSelecting)
            {
                foreach (var temp in BattleSystem.instance.ActWindow.Crystals)
                {
                    temp.SetBool("Using", false);
                }
            }
            if (BattleSystem.instance != null && Myskill.Counting >= 1 && castskill == null && !BattleSystem.instance.TargetSelecting)
                BattleSystem.instance.ActWindow.CountSkillPointExit();
        }
        ToolTipWindow.ToolTipDestroy();
    }

    /// <summary>
    /// Trash-button handler. In battle it discards only while the ally team has discards left, and
    /// it marks BClickWaste first so _Waste charges the discard.
    /// </summary>
    public void ClickWaste()
    {
        if (CharStatView)
        {
            Click();
        }
        else
        {

            if (BattleSystem.instance.AllyTeam.DiscardCount > 0)
            {
                BClickWaste = true;
                MainAni.Play("SkillButton_Waste");
                _Waste(false);
            }
        }
    }

    /// <summary>
    /// Removal because the skill was used; Waste below is removal caused by other effects.
    /// </summary>
    public void UseWaste()
    {
        if (MainAni != null)
            MainAni.Play("SkillButton_Waste");
        _Waste(true);
    }

    public void Waste()
    {
        if (MainAni != null)
            MainAni.Play("SkillButton_WasteByother");
        _Waste(false);
    }

    /// <summary>
    /// Destroys the holder at once, without the _Waste bookkeeping.
    /// </summary>
    public void Remove()
    {
        if (MainAni != null)
            MainAni.Play("SkillButton_WasteByother");
        Destroy(gameObject.transform.parent.gameObject);
    }

    /// <summary>
    /// Guards _Waste so that repeated calls on the same button have no effect.
    /// </summary>
    public bool AlreadyWasted;
    /// <summary>
    /// Hides the waste button, untags the parent and deletes the skill data before applying
    /// effects; the action window always reloads the hand at the end.
    /// </summary>
    void _Waste(bool use)
    {
        if (AlreadyWasted)
            return;
        AlreadyWasted = true;
        WasteButton.SetActive(false);
        transform.parent.tag = "Untagged";
        Myskill.DeleteData(use);
        // A living master's non-use removal fires discard effects. Only a player-chosen discard
        // spends DiscardCount and may replace the card.
        if (!Myskill.Master.IsDead && !use)
        {
            if (BClickWaste)
            {
                Myskill.MyTeam.DiscardCount--;
                BClickWaste = false;
                if (!Myskill.IsWaste && !Myskill.isExcept)
                {
                    if (!Myskill.Master.GetStat.Stun)
                    {
                        BattleChar Oracle = null;
                        bool isCheckOracle = false;
                        // Scans the allies for the B_Priest_9_T buff. Any match replaces the draw
                        // with the priest Oracle routine, queued through DelayInput.
                        foreach(var target in BattleSystem.instance.AllyList)
                        {
                            if(target.BuffFind(GDEItemKeys.Buff_B_Priest_9_T, false))
                            {
                                isCheckOracle = true;
                                if(Oracle != null && Oracle.Info.KeyData == GDEItemKeys.Character_Priest)
                                {
                                    Oracle = target;
                                }
                                if (Oracle == null)
                                    Oracle = target;
                            }
                        }
                        if (isCheckOracle)
                        {
                            if(Oracle != null)
                                BattleSystem.DelayInput(P_Priest._Oracle(Oracle));
                        }
                        else
                            Myskill.MyTeam.Draw();
                    }
                }
                foreach (var temp in Myskill.AllExtendeds)
                    temp.DiscardSingle(true);
                // The flag passed here is true, and false in the branch below, so the IP_Discard
                // hooks can tell a player's discard from other removals.
                foreach (var temp in BattleSystem.instance.IReturn<IP_Discard>())
                    if (temp != null)
                        temp.Discard(true, Myskill);
            }
            else
            {
                foreach (var temp in Myskill.AllExtendeds)
                    temp.DiscardSingle(false);
                foreach (var temp in BattleSystem.instance.IReturn<IP_Discard>())
                    if (temp != null)
                        temp.Discard(false, Myskill);
            }
        }
        else
        {
            // Reached when the skill was used or its master is dead. A used skill runs each
            // extension's UseWaste, and a non-use removal draws for the ally team.
            if (use)
            {
                foreach (var temp in Myskill.AllExtendeds)
                    temp.UseWaste();
            }
            if (!use)
                BattleSystem.instance.AllyTeam.Draw();
        }
        BattleSystem.instance.ActWindow.Window.GetSkillData(Myskill.MyTeam);
        BattleSystem.instance.ActWindow.WasteButton.WasteAfter();
    }

    public void WasteAfter()
    {
        Destroy(gameObject.transform.parent.gameObject);
    }
    /// <summary>
    /// Hovers the next hand button and wraps from the last to the first. If this button is not
    /// found, Index stays 0 and the hover goes to index 1.
    /// </summary>
    public void RightMove()
    {
        int Index = 0;
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i].MyButton == this)
            {
                Index = i;
                break;
            }
        }

        ++Index;
        if (Index >= BattleSystem.instance.AllyTeam.Skills.Count)
            Index = 0;

        BattleSystem.instance.AllyTeam.Skills[Index].MyButton.OnPointerEnter();
    }
    /// <summary>
    /// Hovers the previous hand button and wraps; for example, index 0 of 4 goes to 3.
    /// </summary>
    public void LeftMove()
    {
        int Index = 0;
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i].MyButton == this)
            {
                Index = i;
                break;
            }
        }

        --Index;
        if (Index < 0)
            Index = BattleSystem.instance.AllyTeam.Skills.Count - 1;

        BattleSystem.instance.AllyTeam.Skills[Index].MyButton.OnPointerEnter();
    }

    public void Click()
    {
        // Delegate mode: the callback fires only if every extension passes ButtonSelectTerms, and
        // the battle path is skipped either way.
        if (ClickDelegate != null && ClickDelegate.GetInvocationList().GetLength(0) != 0)
        {
            bool Terms = true;
            foreach (var temp in Myskill.AllExtendeds)
            {
                if(!temp.ButtonSelectTerms())
                    Terms = false;
            }
            if(Terms)
            {
                ClickDelegate(this);
                SelectSkillList.ButtonList.Clear();
            }
            return;
        }
        // Casting buttons ignore clicks. Main-hand buttons also ignore them during a battle delay
        // or while the action window is closed.
        if (IsNowCasting)
            return;
        if (isBattleMainSkills)
        {
            if (BattleSystem.instance.DelayWait)
                return;
            if (!BattleSystem.instance.ActWindow.On)
                return;
        }
        bool Click = true;
        // Clicking the selected skill again cancels its target selection. While a skill is
        // selecting skills, this button is added as a target instead.
        if (BattleSystem.instance.TargetSelecting && Myskill == BattleSystem.instance.SelectedSkill)
        {
            ChildClear.Clear(BattleSystem.instance.ActWindow.ItemSkillView);
            BattleSystem.instance.TargetSelectCancel();
        }
        else if (BattleSystem.instance.TargetSelecting && !Myskill.BasicSkill && BattleSystem.instance.SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_allskill)
        {
            BattleSystem.instance.SkillTargetAdd(Myskill);
        }
        else if (BattleSystem.instance.TargetSelecting && !Myskill.BasicSkill && BattleSystem.instance.SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_skill)
        {
            List<Skill> OldSkills = new List<Skill>();
            foreach(var temp in BattleSystem.instance.SelectedSkill.AllExtendeds)
                if(temp.SkillTargetSelectExcept(Myskill))
                    return;
            // A skill cannot pick itself as its own target.
            if (Myskill == BattleSystem.instance.SelectedSkill)
                return;
            BattleSystem.instance.SkillTargetAdd(Myskill);
        }
        else if (interactable)
        {
            if (BattleSystem.instance.TargetSelecting == false)
            {
                // Misc and all-skill targets are committed at once. A choice skill opens a list of
                // ChoiceSkillList with ChoiceSkill as the callback, and any other type goes to the
                // master's TargetSelect.
                if (Myskill.MySkill.Target.Key == GDEItemKeys.s_targettype_Misc || Myskill.MySkill.Target.Key == GDEItemKeys.s_targettype_allskill)
                {
                    BattleSystem.instance.SelectedSkill = Myskill;
                    BattleSystem.instance.ActionAlly = Myskill.Master as BattleAlly;
                    BattleSystem.instance.SkillTargetAdd(Myskill);
                }
                else if (Myskill.MySkill.Target.Key == GDEItemKeys.s_targettype_choiceskill)
                {
                    BattleSystem.instance.TargetSelecting = true;
                    BattleSystem.instance.SelectedSkill = Myskill;
                    BattleSystem.instance.ActionAlly = Myskill.Master as BattleAlly;
                    BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(Myskill.ChoiceSkillList, ChoiceSkill, I2.Loc.ScriptLocalization.System_SkillSelect.EffectSelect, true, false, true));
                }
                else
                {
                    Myskill.Master.BattleInfo.TargetSelect(Myskill, Myskill.Master);
                }
            }
        }
        else
            Click = false;
        // The selection sound plays unless the button was not clickable or a branch returned
        // early.
        if (Click)
            GetComponent<EventSounds>().ReceiveEvent("SkillSelected", Vector3.zero);
    }

    /// <summary>
    /// Callback for the choice list opened in Click. It shows the chosen option's tooltip in
    /// ItemSkillView and links the clone to the skill that opened the choice. Then it starts target
    /// selection for the clone, with ItemSelect set.
    /// </summary>
    public static void ChoiceSkill(SkillButton Mybutton)
    {
        Skill UseSkill = new Skill();
        UseSkill = Mybutton.Myskill.CloneSkill(false);     //고르지 못하는 스킬확인용
        ChildClear.Clear(BattleSystem.instance.ActWindow.ItemSkillView);   //새로운 팝업생성전 예전거 삭제
        GameObject obj = ToolTipWindow.SkillToolTip(BattleSystem.instance.ActWindow.ItemSkillView, UseSkill, UseSkill.Master);
        obj.transform.SetParent(BattleSystem.instance.ActWindow.ItemSkillView);
        obj.transform.Find("PlusTooltip").gameObject.SetActive(false);
        // The clone inherits NotCount from the skill that opened the choice.
        if (BattleSystem.instance.SelectedSkill.NotCount)
            UseSkill.NotCount = true;
        UseSkill.OriginalSelectSkill = BattleSystem.instance.SelectedSkill;
        BattleSystem.instance.ActionAlly = Mybutton.Myskill.Master as BattleAlly;
        ToolTipWindow.ToolTip = null; //빠르게 연속클릭으로 창 생성시 공백에 팝업이 생기는것 방지
        BattleSystem.instance.ItemSelect = true;
        BattleSystem.instance.TargetSelect(UseSkill, UseSkill.Master);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        OnPointerEnter();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        OnPointerExit();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the left mouse button triggers a click.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            Click();
        }
    }
}
