/*
 * Drives a character's basic-skill button. Either SkillInput overload binds a Skill to buttonData,
 * marks it as a basic skill that points back to this button, and sets its MP icon and image.
 * Update recomputes interactable every frame from team AP, stun, availability, the action window's
 * state, death and each extension's Terms(), and feeds the result to the animator. PointerEnter
 * and PointerExit show the tooltip and preview AP crystals and cast order through
 * BattleSystem.instance.ActWindow. Click routes the press by the shared BattleSystem.instance
 * selection state. Without a BattleSystem instance, the button only displays data.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using I2.Loc;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BasicSkill : MonoBehaviour
{
    public Animator MainAni;

    public Animator MPAni;

    public Skill buttonData;

    public TextMeshProUGUI MP;

    public Transform tooltiptrnas;

    /// <summary>
    /// Rebuilt every frame in Update. Click ignores the press while it is false.
    /// </summary>
    public bool interactable;

    /// <summary>
    /// Forces interactable off and drives the animator's "On" bool to false.
    /// </summary>
    public bool InActive;

    public bool ThisSkillUse;

    public Image SkillImage;

    public GameObject Glow;

    public Transform SEPos;

    public Image MPIcon;

    /// <summary>
    /// In battle, Update sets MPIcon to this sprite or QuickMP every frame, replacing the sprite
    /// SkillInput loaded.
    /// </summary>
    public Sprite OriginMP;

    public Sprite QuickMP;

    public GameObject CoolDown;

    public TextMeshProUGUI CoolDownTurn;

    /// <summary>
    /// At 1 or more, the cooldown animation plays and this number is shown.
    /// </summary>
    public int CoolDownNum;

    private void Start()
    {
    }

    private void Update()
    {
        if (this.buttonData == null)
        {
            return;
        }
        // The AP cost label and the isBasic animation update even outside battle, before the
        // BattleSystem check.
        int aP = this.buttonData.AP;
        this.MP.text = aP.ToString();
        if (this.MainAni != null)
        {
            if (this.buttonData.BasicOption)
            {
                this.MainAni.SetBool("isBasic", true);
            }
            else
            {
                this.MainAni.SetBool("isBasic", false);
            }
        }
        // Outside battle, none of the interactability logic below runs.
        if (BattleSystem.instance == null)
        {
            return;
        }
        if (this.Glow != null)
        {
            this.Glow.SetActive(true);
        }
        // Starts true each frame, and each check below can only clear it. The final animator block
        // then writes "Enable" from the result, overriding the "Enable" values set earlier in the
        // frame.
        this.interactable = true;
        if (this.InActive)
        {
            this.interactable = false;
        }
        // For example, a cost of 2 with the team holding 1 AP disables the button, as does a
        // stunned owner.
        if (this.buttonData.Master.MyTeam.AP < aP || this.buttonData.Master.GetStat.Stun)
        {
            this.interactable = false;
        }
        if (this.buttonData.NotAvailable)
        {
            this.interactable = false;
        }
        if (this.MainAni != null)
        {
            // ActWindow.On also reads false while the battle is checking enemies or has ended, so
            // those states disable the button too.
            if (!BattleSystem.instance.ActWindow.On)
            {
                this.interactable = false;
            }
            else if (BattleSystem.instance.SelectedSkill == this.buttonData)
            {
                this.MainAni.SetBool("Using", true);
            }
            else if (BattleSystem.instance.SelectedSkill == null)
            {
                this.MainAni.SetBool("Using", false);
                if (this.interactable)
                {
                    this.MainAni.SetBool("Enable", true);
                }
            }
            else if (BattleSystem.instance.SelectedSkill != null && BattleSystem.instance.SelectedSkill != this.buttonData)
            {
                this.MainAni.SetBool("Enable", false);
            }
        }
        else
        {
            // With no MainAni assigned, the button is never interactable.
            this.interactable = false;
        }
        if (BattleSystem.instance != null && this.buttonData.Master != null && this.buttonData.Master.IsDead)
        {
            this.interactable = false;
        }
        if (this.buttonData.NotCount)
        {
            this.MPIcon.sprite = this.QuickMP;
        }
        else
        {
            this.MPIcon.sprite = this.OriginMP;
        }
        if (this.CoolDownNum >= 1)
        {
            if (!this.MainAni.GetBool("CoolDown"))
            {
                this.MainAni.SetBool("CoolDown", true);
            }
            this.CoolDownTurn.text = this.CoolDownNum.ToString();
        }
        else if (this.MainAni != null)
        {
            this.MainAni.SetBool("CoolDown", false);
        }
        // Each extension's FixedUpdate runs here, once per frame of this button. Any extension
        // whose Terms() fails disables the button.
        foreach (Skill_Extended skill_Extended in this.buttonData.AllExtendeds)
        {
            skill_Extended.FixedUpdate();
            if (!skill_Extended.Terms())
            {
                this.interactable = false;
            }
        }
        if (this.MainAni != null)
        {
            if (!this.interactable)
            {
                this.MainAni.SetBool("Enable", false);
            }
            else
            {
                this.MainAni.SetBool("Enable", true);
            }
            this.MainAni.SetBool("On", !this.InActive);
        }
    }

    /// <summary>
    /// Builds a fresh Skill and stores a clone of it (CloneSkill(false, null)) in buttonData. The
    /// image is still read from the uncloned skill.
    /// </summary>
    public void SkillInput(GDESkillData inputBasicskill, BattleChar Input, BattleTeam Team)
    {
        Skill skill = new Skill();
        skill.Init(inputBasicskill, Input, Team);
        this.buttonData = skill.CloneSkill(false, null);
        if (this.buttonData.NotCount)
        {
            this.MPIcon.sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_MPQuick).Sprites[0];
        }
        else
        {
            this.MPIcon.sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_MP).Sprites[0];
        }
        this.buttonData.BasicSkill = true;
        buttonData.BasicSkillButton = this;
        if (skill.Image_Basic != null)
        {
            this.SkillImage.sprite = skill.Image_Basic;
        }
        else
        {
            // Fallback image: Image_2 of the default attack skill data.
            this.SkillImage.sprite = new GDESkillData(GDEItemKeys.Skill_ES_DefultAttack).Image_2;
        }
        // Outside battle, every Canvas component under this button is destroyed.
        if (BattleSystem.instance == null)
        {
            foreach (Canvas obj in base.GetComponentsInChildren<Canvas>())
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }

    /// <summary>
    /// Unlike the other overload, stores the given skill itself, without cloning.
    /// </summary>
    public void SkillInput(Skill skill)
    {
        // Particles spawned for the previous skill's extensions are destroyed before the skill is
        // replaced, so they do not outlive the swap.
        if (this.buttonData != null)
        {
            foreach (Skill_Extended skill_Extended in this.buttonData.AllExtendeds)
            {
                if (skill_Extended.SkillParticleLive != null)
                {
                    UnityEngine.Object.Destroy(skill_Extended.SkillParticleLive);
                }
            }
        }
        this.buttonData = skill;
        this.buttonData.BasicSkill = true;
        this.buttonData.BasicSkillButton = this;
        if (this.buttonData.NotCount)
        {
            this.MPIcon.sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_MPQuick).Sprites[0];
        }
        else
        {
            this.MPIcon.sprite = new GDEImageDatasData(GDEItemKeys.ImageDatas_Image_MP).Sprites[0];
        }
        if (skill.Image_Basic != null)
        {
            this.SkillImage.sprite = skill.Image_Basic;
        }
        else
        {
            this.SkillImage.sprite = new GDESkillData(GDEItemKeys.Skill_ES_DefultAttack).Image_2;
        }
        // Spawns particles for each extension of the new skill that has a SkillParticleObject.
        foreach (Skill_Extended skill_Extended in skill.AllExtendeds)
        {
            if (skill_Extended.SkillParticleObject != null)
            {
                skill_Extended.SkillParticleAdd();
            }
        }
    }

    public void PointerEnter()
    {
        if (this.buttonData == null)
        {
            return;
        }
        // The tooltip shows even outside battle.
        ToolTipWindow.SkillToolTip(this.tooltiptrnas, this.buttonData, this.buttonData.Master, 0, 0, true, false, false);
        if (BattleSystem.instance == null)
        {
            return;
        }
        // Lights the top crystals the cost would spend. With team AP 5 and cost 2, i runs 5 then
        // 4, marking APGroup children 4 and 3. interactable already guarantees AP ≥ cost, so i − 1
        // stays at 0 or above.
        if (this.interactable && this.buttonData.AP >= 1 && BattleSystem.instance != null && !BattleSystem.instance.TargetSelecting)
        {
            for (int i = this.buttonData.MyTeam.AP; i > this.buttonData.MyTeam.AP - this.buttonData.AP; i--)
            {
                BattleSystem.instance.ActWindow.APGroup.transform.GetChild(i - 1).GetComponent<Animator>().SetBool("Using", true);
            }
        }
        // Skills with a cast delay (Counting ≥ 1) also preview where they would land in the cast
        // order.
        if (BattleSystem.instance != null && this.buttonData.Counting >= 1 && !BattleSystem.instance.TargetSelecting && BattleSystem.instance.ActWindow.On)
        {
            BattleSystem.instance.ActWindow.CountSkillPointEnter(this.buttonData);
        }
    }

    public void PointerExit()
    {
        ToolTipWindow.ToolTipDestroy();
        if (BattleSystem.instance == null)
        {
            return;
        }
        // Crystal highlights are left alone during targeting, so the preview stays visible while a
        // target is chosen.
        if (!BattleSystem.instance.TargetSelecting)
        {
            foreach (Animator animator in BattleSystem.instance.ActWindow.Crystals)
            {
                animator.SetBool("Using", false);
            }
        }
        if (BattleSystem.instance != null && this.buttonData.Counting >= 1 && !BattleSystem.instance.TargetSelecting)
        {
            BattleSystem.instance.ActWindow.CountSkillPointExit();
        }
    }

    public void Click()
    {
        if (BattleSystem.instance == null || !this.interactable)
        {
            return;
        }
        // Controls whether the click sound plays.
        bool flag = true;
        // Clicking the skill already being targeted cancels targeting and clears the item skill
        // view.
        if (BattleSystem.instance.TargetSelecting && this.buttonData == BattleSystem.instance.SelectedSkill)
        {
            ChildClear.Clear(BattleSystem.instance.ActWindow.ItemSkillView);
            BattleSystem.instance.TargetSelectCancel();
        }
        else if (BattleSystem.instance.TargetSelecting && !this.buttonData.BasicSkill && BattleSystem.instance.SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_allskill)
        {
            BattleSystem.instance.SkillTargetAdd(this.buttonData);
        }
        else if (BattleSystem.instance.TargetSelecting && !this.buttonData.BasicSkill && BattleSystem.instance.SelectedSkill.MySkill.Target.Key == GDEItemKeys.s_targettype_skill)
        {
            if (this.buttonData == BattleSystem.instance.SelectedSkill)
            {
                return;
            }
            BattleSystem.instance.SkillTargetAdd(this.buttonData);
        }
        else if (this.interactable)
        {
            // A Misc-target skill selects itself as both skill and target and is submitted at
            // once.
            if (!BattleSystem.instance.TargetSelecting && this.buttonData.MySkill.Target.Key == GDEItemKeys.s_targettype_Misc)
            {
                BattleSystem.instance.SelectedSkill = this.buttonData;
                BattleSystem.instance.ActionAlly = (this.buttonData.Master as BattleAlly);
                BattleSystem.instance.SkillTargetAdd(this.buttonData);
            }
            else if (this.buttonData.MySkill.Target.Key == GDEItemKeys.s_targettype_choiceskill)
            {
                BattleSystem.instance.TargetSelecting = true;
                BattleSystem.instance.SelectedSkill = this.buttonData;
                BattleSystem.instance.ActionAlly = (this.buttonData.Master as BattleAlly);
                BattleSystem.DelayInput(BattleSystem.I_OtherSkillSelect(this.buttonData.ChoiceSkillList, new SkillButton.SkillClickDel(SkillButton.ChoiceSkill), ScriptLocalization.System_SkillSelect.EffectSelect, true, false, true));
            }
            else if (!BattleSystem.instance.TargetSelecting)
            {
                // Normal case: hands the skill and its owner to the owner's
                // BattleInfo.TargetSelect.
                this.buttonData.Master.BattleInfo.TargetSelect(this.buttonData, this.buttonData.Master);
            }
        }
        else
        {
            flag = false;
        }
        // The sound plays for any click accepted past the first guard, even when targeting another
        // skill makes no branch act.
        if (flag)
        {
            MasterAudio.PlaySound("SE_SkillClick", 1f, null, 0f, null, null, false, false);
        }
    }
}
