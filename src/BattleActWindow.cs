/*
 * Runs the battle action panel. It shows deck and trash counts and AP crystals, previews the cast
 * order, and holds the On state that BasicSkill reads to allow input. Start fills the counters and
 * starts StopCheck, a loop that forces the panel back on after it has stayed off and idle for 8
 * seconds. Update refreshes the counters, hotkey numbers and animators every frame. While the
 * panel is on, it handles keyboard shortcuts: Q ends the turn, Tab opens character stats, digit
 * keys use hand skills through KeySkillUse, and F1–F4 click the first four allies' basic skills.
 * While off, it hides the panel and clears the current selection unless targeting is in progress.
 */
using DarkTonic.MasterAudio;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class BattleActWindow : MonoBehaviour
{
    public SkillWindow Window;

    public TextMeshProUGUI MP;

    public Transform ItemSkillView;

    public GameObject APObject;

    public GameObject APGroup;

    public GameObject CastingGroup;

    public TrashButton WasteButton;

    public TextMeshProUGUI DeckNum;

    public TextMeshProUGUI TrashNum;

    public Animator Ani;

    public Animator[] Crystals;

    public EnemyStatView Enemystatv;

    public SkillTargetTooltip STT;

    public GameObject TargetSelectText;

    public GameObject CountLine;

    /// <summary>
    /// Backing value for On. The getter can report false even when this is true.
    /// </summary>
    private bool _On;

    public bool Cast;

    public TextMeshProUGUI Debug;

    /// <summary>
    /// Idle seconds counted by StopCheck in 0.5 s steps. It is shown in the Debug text after each
    /// wait.
    /// </summary>
    public float CheckTime;

    public Animator CastlistAni;

    public IEnumerator drawco;

    /// <summary>
    /// Last deck count seen. Update rewrites the label only when the count changes.
    /// </summary>
    private int beforedecknum;

    private int BeforeTrashNum;

    /// <summary>
    /// While EnemyCheck or BattleEndBool is set, every read fires the Off trigger, quits
    /// WasteButton and returns false, whatever _On holds.
    /// </summary>
    public bool On
    {
        get
        {
            if (BattleSystem.instance.EnemyCheck || BattleSystem.instance.BattleEndBool)
            {
                this.Ani.ResetTrigger("On");
                this.Ani.ResetTrigger("Off");
                this.Ani.SetTrigger("Off");
                this.WasteButton.Quit();
                return false;
            }
            return this._On;
        }
        set
        {
            this._On = value;
        }
    }

    private void Start()
    {
        this.DeckNum.text = BattleSystem.instance.AllyTeam.Skills_Deck.Count.ToString();
        this.TrashNum.text = "0";
        base.StartCoroutine(this.StopCheck());
    }

    /// <summary>
    /// Ticks every 0.5 s of real time, unaffected by timeScale. Time accumulates only while the
    /// panel is off with no DelayWait and no live particles; any other tick resets it. Reaching 8
    /// takes 16 idle ticks, and the next tick forces the panel back on.
    /// </summary>
    public IEnumerator StopCheck()
    {
        this.CheckTime = 0f;
        while (true)
        {
            if (this.CheckTime >= 8f)
            {
                // EnemyCheck must be cleared before On is set, because the On getter returns false
                // while EnemyCheck is set.
                BattleSystem.instance.EnemyCheck = false;
                this.On = true;
                this.CheckTime = 0f;
            }
            if (BattleSystem.instance.DelayWait || BattleSystem.instance.Particles.Count != 0)
            {
                this.CheckTime = 0f;
            }
            else if (!this.On)
            {
                this.CheckTime += 0.5f;
            }
            else
            {
                this.CheckTime = 0f;
            }
            yield return new WaitForSecondsRealtime(0.5f);
            this.Debug.text = this.CheckTime.ToString();
        }
    }

    private void Update()
    {
        if (BattleSystem.instance == null)
        {
            return;
        }
        if (this.beforedecknum != BattleSystem.instance.AllyTeam.Skills_Deck.Count)
        {
            this.DeckNum.text = BattleSystem.instance.AllyTeam.Skills_Deck.Count.ToString();
        }
        if (this.BeforeTrashNum != BattleSystem.instance.AllyTeam.Skills_UsedDeck.Count)
        {
            this.TrashNum.text = BattleSystem.instance.AllyTeam.Skills_UsedDeck.Count.ToString();
        }
        this.beforedecknum = BattleSystem.instance.AllyTeam.Skills_Deck.Count;
        this.BeforeTrashNum = BattleSystem.instance.AllyTeam.Skills_UsedDeck.Count;
        // Re-marks each hand skill's button as a main battle skill every frame.
        for (int i = 0; i < BattleSystem.instance.AllyTeam.Skills.Count; i++)
        {
            if (BattleSystem.instance.AllyTeam.Skills[i].MyButton != null)
            {
                BattleSystem.instance.AllyTeam.Skills[i].MyButton.isBattleMainSkills = true;
            }
        }
        // Hand indices 0–8 are labelled 1–9 and index 9 is labelled 0, matching KeySkillUse.
        // Indices above 9 get j + 1, but no digit key reaches them.
        if (SaveManager.NowData.GameOptions.ViewSkillNum)
        {
            for (int j = 0; j < BattleSystem.instance.AllyTeam.Skills.Count; j++)
            {
                if (BattleSystem.instance.AllyTeam.Skills[j] != null && BattleSystem.instance.AllyTeam.Skills[j].MyButton != null && BattleSystem.instance.AllyTeam.Skills[j].MyButton.MainButton != null)
                {
                    BattleSystem.instance.AllyTeam.Skills[j].MyButton.MainButton.SkillNum.gameObject.SetActive(true);
                    if (j == 9)
                    {
                        BattleSystem.instance.AllyTeam.Skills[j].MyButton.MainButton.SkillNum.text = "0";
                    }
                    else
                    {
                        BattleSystem.instance.AllyTeam.Skills[j].MyButton.MainButton.SkillNum.text = (j + 1).ToString();
                    }
                }
            }
        }
        else
        {
            for (int k = 0; k < BattleSystem.instance.AllyTeam.Skills.Count; k++)
            {
                if (BattleSystem.instance.AllyTeam.Skills[k] != null && BattleSystem.instance.AllyTeam.Skills[k].MyButton != null && BattleSystem.instance.AllyTeam.Skills[k].MyButton.MainButton != null)
                {
                    BattleSystem.instance.AllyTeam.Skills[k].MyButton.MainButton.SkillNum.gameObject.SetActive(false);
                }
            }
        }
        if (BattleSystem.instance.CastSkills.Count != 0)
        {
            this.CastlistAni.SetBool("On", true);
        }
        else
        {
            this.CastlistAni.SetBool("On", false);
        }
        // The panel counts as active only when no DelayWait is pending and On reads true. Only
        // then do the shortcut keys work.
        if (!BattleSystem.instance.DelayWait && this.On)
        {
            this.Ani.ResetTrigger("On");
            this.Ani.ResetTrigger("Off");
            this.Ani.SetTrigger("On");
            using (List<BattleChar>.Enumerator enumerator = BattleSystem.instance.AllyTeam.AliveChars.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.UI.BasicSkillCanvas.SetBool("On", true);
                }
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                BattleSystem.instance.TurnEnd();
            }
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                UIManager.CharstatOpen();
            }
            // Checks the digit keys "0" to "9" by name.
            for (int l = 0; l < 10; l++)
            {
                if (Input.GetKeyDown(l.ToString()))
                {
                    this.KeySkillUse(l.ToString());
                }
            }
            // Each F key clicks the basic skill of the ally at that index, after checking the
            // index range and null.
            if (Input.GetKeyDown(KeyCode.F1) && BattleSystem.instance.AllyList.Count > 0 && BattleSystem.instance.AllyList[0] != null)
            {
                BattleSystem.instance.AllyList[0].MyBasicSkill.Click();
            }
            if (Input.GetKeyDown(KeyCode.F2) && BattleSystem.instance.AllyList.Count > 1 && BattleSystem.instance.AllyList[1] != null)
            {
                BattleSystem.instance.AllyList[1].MyBasicSkill.Click();
            }
            if (Input.GetKeyDown(KeyCode.F3) && BattleSystem.instance.AllyList.Count > 2 && BattleSystem.instance.AllyList[2] != null)
            {
                BattleSystem.instance.AllyList[2].MyBasicSkill.Click();
            }
            if (Input.GetKeyDown(KeyCode.F4) && BattleSystem.instance.AllyList.Count > 3 && BattleSystem.instance.AllyList[3] != null)
            {
                BattleSystem.instance.AllyList[3].MyBasicSkill.Click();
                return;
            }
        }
        else
        {
            // While the panel is off, the basic-skill canvases and the panel hide. The selection
            // is kept if targeting is in progress, so an unfinished target pick survives.
            using (List<BattleChar>.Enumerator enumerator = BattleSystem.instance.AllyTeam.AliveChars.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.UI.BasicSkillCanvas.SetBool("On", false);
                }
            }
            this.Ani.ResetTrigger("On");
            this.Ani.ResetTrigger("Off");
            this.Ani.SetTrigger("Off");
            this.WasteButton.Quit();
            if (!BattleSystem.instance.TargetSelecting)
            {
                BattleSystem.instance.ActionAlly = null;
                BattleSystem.instance.SelectedSkill = null;
                BattleSystem.instance.UseingItem = null;
            }
            // The item skill view is kept while casting or targeting.
            if (!this.Cast && !BattleSystem.instance.TargetSelecting)
            {
                ChildClear.Clear(BattleSystem.instance.ActWindow.ItemSkillView);
            }
            BattleSystem.instance.ScriptOut.WaitTimeInit();
        }
    }

    /// <summary>
    /// Key "1" maps to index 0 and "9" to index 8, while "0" becomes "10" and maps to index 9. For
    /// key "0", a hand of 10 uses skill 9 and a hand of 9 ignores the key.
    /// </summary>
    public void KeySkillUse(string key)
    {
        if (key == "0")
        {
            key = "10";
        }
        key = (int.Parse(key) - 1).ToString();
        if (BattleSystem.instance.AllyTeam.Skills.Count >= int.Parse(key) + 1)
        {
            // With LeftShift held outside targeting, the key only tries to discard the skill. If
            // discarding is not possible, nothing happens and the skill is not clicked.
            if (Input.GetKey(KeyCode.LeftShift) && !BattleSystem.instance.TargetSelecting)
            {
                if (BattleSystem.instance.AllyTeam.DiscardCount > 0 && BattleSystem.instance.AllyTeam.Skills[int.Parse(key)].MyButton.CanWaste)
                {
                    BattleSystem.instance.AllyTeam.Skills[int.Parse(key)].MyButton.ClickWaste();
                    return;
                }
            }
            else
            {
                BattleSystem.instance.AllyTeam.Skills[int.Parse(key)].MyButton.Click();
            }
        }
    }

    /// <summary>
    /// Crystal i is locked when i ≥ MAXAP and lit when i &lt; AP. With MAXAP 4 and AP 2, crystals
    /// 0–1 are lit, 2–3 are unlocked but dark, and 4 and up are locked.
    /// </summary>
    public void Init(BattleTeam Team)
    {
        this.MP.text = Team.AP.ToString();
        for (int i = 0; i < this.Crystals.Length; i++)
        {
            if (Team.MAXAP <= i)
            {
                this.Crystals[i].SetBool("Lock", true);
            }
            else
            {
                this.Crystals[i].SetBool("Lock", false);
            }
            if (Team.AP <= i)
            {
                this.Crystals[i].SetBool("On", false);
            }
            else
            {
                this.Crystals[i].SetBool("On", true);
            }
        }
    }

    /// <summary>
    /// Runs only when CastingGroup already holds cast buttons. The preview's cast speed is
    /// Counting, plus 1 unless NotCount: Counting 2 gives 3.
    /// </summary>
    public void CountSkillPointEnter(Skill CastPreview)
    {
        if (this.CastingGroup.transform.childCount != 0)
        {
            this.CountLine.transform.SetParent(this.CastingGroup.transform);
            this.CountLine.SetActive(true);
            this.CountLine.GetComponent<Animator>().Play("SkillButton_LineDraw");
            this.CountLine.GetComponent<Animator>().Play("SkillButton_LineIdle");
            List<CastingSkill> list = new List<CastingSkill>();
            list.AddRange(BattleSystem.instance.CastSkills);
            CastingSkill castingSkill = new CastingSkill();
            castingSkill.skill = CastPreview;
            castingSkill._CastSpeed = castingSkill.skill.Counting;
            if (!castingSkill.skill.NotCount)
            {
                castingSkill._CastSpeed++;
            }
            list.Add(castingSkill);
            list.AddRange(BattleSystem.instance.EnemyCastSkills);
            list.AddRange(BattleSystem.instance.SaveSkill);
            // LINQ OrderBy is stable, so equal CastSpeed values keep the order they were added in:
            // queued player casts, then the preview, then enemy casts, then saved skills.
            list = (from x in list
                    orderby x.CastSpeed
                    select x).ToList<CastingSkill>();
            // Visiting the entries in sorted order and moving each one to the last sibling leaves
            // the children in cast order, with CountLine at the preview's slot.
            int i = 0;
            while (i < list.Count)
            {
                if (CastPreview == list[i].skill)
                {
                    this.CountLine.transform.SetAsLastSibling();
                }
                else
                {
                    foreach (SkillButton skillButton in this.CastingGroup.GetComponentsInChildren<SkillButton>())
                    {
                        if (list[i].CastButton != null && skillButton == list[i].CastButton)
                        {
                            skillButton.transform.parent.SetAsLastSibling();
                            break;
                        }
                    }
                }
                i++;
            }
        }
    }

    /// <summary>
    /// Only plays the line animation. CountLine stays parented under CastingGroup.
    /// </summary>
    public void CountSkillPointExit()
    {
        this.CountLine.GetComponent<Animator>().Play("SkillButton_WasteLine");
    }

    /// <summary>
    /// The previous draw coroutine is stopped first so two cannot run at once. If this object is
    /// inactive, the new enumerator is stored but not started.
    /// </summary>
    public void Draw(BattleTeam Team)
    {
        if (this.drawco != null)
        {
            base.StopCoroutine(this.drawco);
        }
        this.drawco = this.Window.SkillInstantiate(Team);
        if (base.gameObject.activeInHierarchy)
        {
            base.StartCoroutine(this.drawco);
        }
    }

    /// <summary>
    /// Calls UseWaste on the first cast button holding this skill, and does nothing when no button
    /// matches.
    /// </summary>
    public void CastingWaste(Skill skill)
    {
        SkillButton[] componentsInChildren = this.CastingGroup.GetComponentsInChildren<SkillButton>();
        SkillButton skillButton = null;
        foreach (SkillButton skillButton2 in componentsInChildren)
        {
            if (skillButton2.Myskill == skill)
            {
                skillButton = skillButton2;
                break;
            }
        }
        if (skillButton != null)
        {
            skillButton.UseWaste();
        }
    }
}
